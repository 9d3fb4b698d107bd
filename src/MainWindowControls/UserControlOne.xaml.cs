/*
 * Draws a defect map for a strip of cloth: a vertical ruler of UserControl1 labels on the addLabel
 * canvas, and defect markers on the FlawsView canvas. Shared state lives in the LabelUtils
 * singleton: the image data, the ruler Start and End, the set range and the label list. addLabels
 * rebuilds the ruler and redraws every stored defect by its Choice. Markers are placed with the
 * two-argument GetReallyX and GetReallyY, which scale X against 2.2 and Y against label
 * Start..End. On Loaded the ruler is built with 23 labels and bound to 0..50. showBindData then
 * writes the label values and calls setUpDisPlay, and MakeChangeY rewrites the label texts.
 * FlawsView can also hold camera images added by AddFlaw and UCFlawArm items that Selected
 * highlights.
 */
using MIVARA.Spin.Common;
using MIVARA.Spin.Modle.SystemLayer;
using MIVARA.Spin.View.SquareBox;
using MIVARA.Spin.View.Utils;
using MIVARA.Spin.View.Windows;
using MIVARA.Spin.ViewModle.Flaw;
using MIVARA.Spin.ViewModle.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UserControlOne.xaml 的交互逻辑
    /// </summary>
    public partial class UserControlOne : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The number of ruler labels built on Loaded. MakeChangeY also divides by it, whatever the
        /// real label count is.
        /// </summary>
        private const int LabelCount = 23;
        private LabelUtils label = LabelUtils.getInstance();
        /// <summary>
        /// The Y range used by the one-argument GetReallyY and by MakeChangeY. setUpDisPlay sets
        /// the minimum, and MakeChangeY sets the maximum.
        /// </summary>
        private double _minY = 0;
        private double _maxY = 50;
        /// <summary>
        /// The X range used by the one-argument GetReallyX. _maxX also bounds the two-argument
        /// GetReallyX and the range filters that skip markers.
        /// </summary>
        private double _minX = 0;
        private double _maxX = 2.2;
        /// <summary>
        /// The UCFlawArm that Selected last highlighted, or null.
        /// </summary>
        private UCFlawArm _selected = null;
        /// <summary>
        /// The End value that showBindData last applied. -1 means none, so the next call always
        /// runs.
        /// </summary>
        private double _endData = -1;
        private SquareBoxUtils squareBoxUtils = SquareBoxUtils.getInstance();

        /// <summary>
        /// The touch start point and scroll offset, saved on TouchDown so that Scroll_TouchMove can
        /// scroll by the drag distance.
        /// </summary>
        private Point _startPosition;
        private double _startVerticalOffset;

        public UserControlOne()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 添加疵点图类型
        /// </summary>
        /// <param name="image">疵点图像数据</param>
        public void addDefectMap(ImageData image)
        {
            // A null image is ignored. The data is only stored and is not drawn until the next
            // redraw, such as in addLabels.
            if (image != null)
            {
                label.addImageData(image);
            }
        }
        /// <summary>
        /// 点击事件转换类型
        /// </summary>
        /// <param name="image">主要修改的是TYPE</param>
        public void changeDefectMap(ImageData image)
        {
            // The first entry with the same StartX and StartY is toggled: Choice 0 becomes 1 with
            // Type 2, and Choice 1 becomes 0 with Type 1. Any other Choice is left unchanged.
            // Setting outType to 1 makes the loop skip every later entry. The call to addLabels
            // with the current label count then rebuilds the ruler and redraws each marker by its
            // new Choice.
            try
            {
                List<ImageData> disPlayImageLists = label.GetImageDatas();
                int outType = 0;
                for (int i = 0; i < disPlayImageLists.Count; i++)
                {

                    if (outType == 1)
                    {
                        continue;
                    }
                    ImageData tempImageData = disPlayImageLists[i];
                    if (tempImageData.StartX == image.StartX && tempImageData.StartY == image.StartY)
                    {
                        outType = 1;
                        if (tempImageData.Choice == 0)
                        {
                            tempImageData.Type = 2;
                            tempImageData.Choice = 1;
                        }
                        else if (tempImageData.Choice == 1)
                        {
                            tempImageData.Type = 1;
                            tempImageData.Choice = 0;
                        }
                    }
                }
                // A rebuild with the same count is used as the redraw, because it clears FlawsView
                // and adds the markers again.
                addLabels(label.getListObject().Count);
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"changeDefectMap:{e.Message}");
            }

        }
        /// <summary>
        /// 显示界面的疵点
        /// </summary>
        public void showDefectMap(int choice)
        {
            try
            {
                List<ImageData> disPlayImageLists = label.GetImageDatas();
                if (disPlayImageLists.Count == 0 || disPlayImageLists == null)
                {
                    return;
                }
                LabelData labelDatas = label.getLabelData();
                int startData = labelDatas.Start;
                int endData = labelDatas.End;
                int number = label.getListObject().Count;
                int itemValue = (endData - startData) / (number - 1);
                // The Type and Choice of every stored entry are reset before the range check. An
                // entry outside the map, say Y 60 with Start 0 and End 50, still changes state but
                // gets no marker. FlawsView is not cleared here, so new markers are added next to
                // any already drawn.
                if (choice == 0) //将虚拟的疵点绘制代入取实际的疵点
                {
                    // Each entry is drawn as a real marker at 2.2-width and Start..End scale.
                    for (int i = 0; i < disPlayImageLists.Count; i++)
                    {
                        disPlayImageLists[i].Type = 1;
                        disPlayImageLists[i].Choice = 0;
                        double testX = disPlayImageLists[i].StartX;
                        double testY = disPlayImageLists[i].StartY;
                        if (testX > _maxX || testY > endData || testY < startData)
                        {

                            continue;
                        }

                        UserControlReal defectMap = new UserControlReal();
                        FlawsView.Children.Add(defectMap);
                        // Markers use the 2.2-width and label Start..End scaling; true gives the
                        // smaller 12 px offset of the real marker, false the 17 px of the empty one.
                        // A one-argument call resolves to the private overload, scaled by
                        // _minX.._maxX or _minY.._maxY, which only the arms use.
                        System.Windows.Controls.Canvas.SetLeft(defectMap, GetReallyX(testX, true));
                        System.Windows.Controls.Canvas.SetTop(defectMap, GetReallyY(testY, true));
                    }
                }
                else if (choice == 1) //将虚拟的疵点绘制代入取非实际的疵点
                {
                    // The same as the choice 0 branch, but every entry becomes Type 2, Choice 1
                    // and is drawn as an empty marker.
                    for (int i = 0; i < disPlayImageLists.Count; i++)
                    {
                        disPlayImageLists[i].Type = 2;
                        disPlayImageLists[i].Choice = 1;
                        double testX = disPlayImageLists[i].StartX;
                        double testY = disPlayImageLists[i].StartY;
                        if (testX > _maxX || testY > endData || testY < startData)
                        {

                            continue;
                        }

                        UserControlEmpty defectMap = new UserControlEmpty();
                        FlawsView.Children.Add(defectMap);
                        System.Windows.Controls.Canvas.SetLeft(defectMap, GetReallyX(testX, false));
                        System.Windows.Controls.Canvas.SetTop(defectMap, GetReallyY(testY, false));
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"showDefectMap:{e.Message}");
            }
        }
        /// <summary>
        /// 获取当前非疵点的数据
        /// </summary>
        public List<ImageData> getNonChoiceImageData()
        {
            // Returns the stored entries themselves, not copies, whose Choice is 0. When there are
            // none, or an error is logged, it returns null rather than an empty list, so callers
            // must check for null.
            try
            {
                List<ImageData> disPlayImageLists = label.GetImageDatas();
                List<ImageData> showData = new List<ImageData>();
                for (int i = 0; i < disPlayImageLists.Count; i++)
                {
                    if (disPlayImageLists[i].Choice == 0)
                    {
                        showData.Add(disPlayImageLists[i]);
                    }
                }
                if (showData != null && showData.Count > 0)
                {
                    return showData;
                }
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"getNonChoiceImageData:{e.Message}");
            }
            return null;
        }
        /// <summary>
        /// 获取当前选中的数据
        /// </summary>
        public List<ImageData> getChoiceImageData()
        {
            try
            {
                // Remove acts on a copy of the shared list, taking out every Choice 0 entry and
                // leaving those with any other Choice; the map data itself keeps them all.
                List<ImageData> disPlayImageLists = new List<ImageData>(label.GetImageDatas());
                // When no entry has Choice 0, nothing is removed and the whole copy is returned.
                List<ImageData> showData = getNonChoiceImageData();
                if (showData != null && showData.Count > 0)
                {
                    for (int i = 0; i < showData.Count; i++)
                    {
                        disPlayImageLists.Remove(showData[i]);
                    }
                }
                return disPlayImageLists;
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"getChoiceImageData:{e.Message}");
                // Null is returned only on an exception. Otherwise the result is a list, which may
                // be empty.
                return null;
            }
        }
        /// <summary>
        /// 清除所有的图像数据以及定位疵点图的显示
        /// </summary>
        public void clearImage()
        {
            try
            {
                // Stored image data and both canvases are cleared, and then the existing labels
                // are stacked again from the top. Each label is control height / count tall. Label
                // values step by (End - Start) / count in integer division, and the first value is
                // Start + step: Start 0, End 46 and 23 labels give 2, 4, ... 46.
                int width = (int)this.Width;
                int height = (int)this.Height;
                int startX = 0;
                int startY = 0;
                label.clearImageData();
                addLabel.Children.Clear();
                FlawsView.Children.Clear();
                LabelData labelDatas = label.getLabelData();
                int start = labelDatas.Start;
                int end = labelDatas.End;
                List<UserControl1> array = label.getListObject();
                // With no labels this integer division throws after the canvases have already been
                // cleared. The exception is logged.
                int itemHeight = height / array.Count;
                int item = (end - start) / array.Count;
                for (int i = 0; i < array.Count; i++)
                {
                    start = start + item;
                    array[i].Height = itemHeight;
                    array[i].Width = width;
                    addLabel.Children.Add(array[i]);
                    array[i].LabelText.runtimes = start;
                    System.Windows.Controls.Canvas.SetLeft(array[i], startX);
                    System.Windows.Controls.Canvas.SetTop(array[i], startY);
                    startY = startY + itemHeight;
                }
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"clearImage:{e.Message}");
            }
        }
        /// <summary>
        /// 设置界面显示的疵点的数据
        /// </summary>
        public void setUpDisPlay(double a, double b)//a最小，b最大
        {
            try
            {
                // The range is also kept in LabelUtils set data, so addLabels can apply it again
                // after each rebuild.
                label.getSetData().Start = a;
                label.getSetData().End = b;
                _minY = a;
                // MakeChangeY sets _maxY, rewrites the label texts and moves each UCFlawArm to the
                // new scale.
                MakeChangeY(b);
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"setUpDisPlay:{e.Message}");
            }
        }
        /// <summary>
        /// 增加显示的标线
        /// </summary>
        public void addLabels(int number)
        {
            try
            {
                if (number == 0)
                {
                    return;
                }
                // The layout is given in fractions of the canvas. With 23 labels, itemValue is 929
                // / 22 ≈ 42.23, so each label is 42.23 / 1066 ≈ 0.0396 of the canvas height: about
                // 42 px on a 1066 px canvas. The ruler starts about 0.0647 of the height down and
                // about 0.0384 of the width in.
                double itemValue = (double)929 / (number - 1);
                double ux = 0.03837953091684435; //底布与标尺的X的占比在l的高度以下
                double canvasWidth = addLabel.ActualWidth;
                double canvasHeight = addLabel.ActualHeight;
                double x = ux * canvasWidth;
                double y_ = 0.0647279549718574 * canvasHeight;
                double y = itemValue / 1066 * canvasHeight;
                // Old labels and markers are removed before new ones are added. Without this, each
                // redraw would stack a duplicate ruler on the canvas. The new labels have no values
                // yet, so showBindData must run again even for the same End.
                label.deleteLabels();
                _endData = -1;
                addLabel.Children.Clear();
                FlawsView.Children.Clear();
                // The header control from getUserControl3 sits above the first label: it is about
                // 0.046 of the canvas height tall and starts about 0.019 of the height from the
                // top.
                double a_height = 0.04596622889305816 * canvasHeight;
                double y_1 = 0.01876172607879925 * canvasHeight;
                label.getUserControl3().Height = a_height;
                label.getUserControl3().Width = canvasWidth;
                addLabel.Children.Add(label.getUserControl3());
                System.Windows.Controls.Canvas.SetLeft(label.getUserControl3(), x);
                System.Windows.Controls.Canvas.SetTop(label.getUserControl3(), y_1);
                for (int i = 1; i <= number; i++)
                {
                    UserControl1 rulerLabel = new UserControl1();
                    rulerLabel.Height = y;
                    rulerLabel.Width = canvasWidth;
                    addLabel.Children.Add(rulerLabel);
                    // Each new label goes onto the canvas and into the LabelUtils list, which
                    // showBindData and clearImage walk.
                    label.addLabels(rulerLabel);
                    System.Windows.Controls.Canvas.SetLeft(rulerLabel, x);
                    System.Windows.Controls.Canvas.SetTop(rulerLabel, y_);
                    y_ = y_ + y;
                }
                LabelData labelDatas = label.getLabelData();
                int startData = labelDatas.Start;
                int endData = labelDatas.End;

                // Label values are only filled in when hasLabelData holds, and markers are only
                // redrawn when hasImageData holds. Each part depends on its LabelUtils state.
                if (label.hasLabelData())
                {
                    showBindData(startData, endData);
                }
                if (label.hasImageData())
                {
                    // Stored entries are redrawn by Choice: 0 as a real marker and 1 as an empty
                    // one. Any other Choice is skipped. No range filter is applied here, unlike
                    // showDefectMap.
                    List<ImageData> disPlayImageLists = label.GetImageDatas();
                    for (int j = 0; j < disPlayImageLists.Count; j++)
                    {
                        ImageData imageData = disPlayImageLists[j];
                        if (imageData.Choice == 0)
                        {
                            UserControlReal defectMap = new UserControlReal();
                            FlawsView.Children.Add(defectMap);
                            System.Windows.Controls.Canvas.SetLeft(defectMap, GetReallyX(imageData.StartX, true));
                            System.Windows.Controls.Canvas.SetTop(defectMap, GetReallyY(imageData.StartY, true));
                        }
                        else if (imageData.Choice == 1)
                        {
                            UserControlEmpty defectMap = new UserControlEmpty();
                            FlawsView.Children.Add(defectMap);
                            System.Windows.Controls.Canvas.SetLeft(defectMap, GetReallyX(imageData.StartX, false));
                            System.Windows.Controls.Canvas.SetTop(defectMap, GetReallyY(imageData.StartY, false));
                        }
                    }
                }
                // The saved display range is applied last, so the label texts written by
                // MakeChangeY replace any set earlier in this rebuild.
                if (label.hasSetData())
                {
                    double data1 = label.getSetData().Start;
                    double data2 = label.getSetData().End;
                    setUpDisPlay(data1, data2);
                }
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"addLabels:{e.Message}");
            }
        }


        public void Zero()
        {
            // Removes every child of FlawsView, markers and camera images alike. Stored image data
            // is kept, so the next addLabels draws the markers again.
            FlawsView.Children.Clear();
            _selected = null;
        }
        /// <summary>
        /// 选中显示的
        /// </summary>
        public MFlawSnapView Selected(string id)
        {
            try
            {
                // The old highlight is cleared first, so at most one arm is highlighted.
                if (_selected != null)
                {
                    _selected.IsSelected = false;
                }

                UCFlawArm selectedObj = null;
                // Only UCFlawArm children are checked, and the first one whose FlawInfo.Id equals
                // id wins. When none matches, selectedObj ends as null, so _selected is reset and
                // the method returns null.
                foreach (var obj in FlawsView.Children)
                {
                    selectedObj = obj as UCFlawArm;
                    if (selectedObj == null)
                        continue;
                    if (id.Equals(selectedObj.FlawInfo.Id))
                    {
                        break;
                    }
                    selectedObj = null;
                }

                _selected = selectedObj;
                if (_selected != null)
                {
                    _selected.IsSelected = true;
                    return selectedObj.FlawInfo;
                }
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"Selected:{e.Message}");
            }
            return null;
        }
        /// <summary>
        /// 改变疵点的位置
        /// </summary>
        private void SetReallyLocation(UCFlawArm flaw)
        {
            // Centers the arm on its CenterX and CenterY at the one-argument scale. Width 440,
            // CenterX 1.1 and range 0..2.2 give 220, and an arm 40 px wide gets a left edge of
            // 200.
            var X = GetReallyX(flaw.FlawInfo.CenterX) - flaw.Width / 2;
            var Y = GetReallyY(flaw.FlawInfo.CenterY) - flaw.Height / 2;
            System.Windows.Controls.Canvas.SetTop(flaw, Y);
            System.Windows.Controls.Canvas.SetLeft(flaw, X);
        }
        /// <summary>
        /// 获取真实的X的坐标
        /// </summary>
        private double GetReallyX(double x)
        {

            // A linear map of _minX.._maxX onto 0..ActualWidth.
            return FlawsView.ActualWidth / (_maxX - _minX) * (x - _minX);
        }
        /// <summary>
        /// 获取真实的Y的坐标
        /// </summary>
        private double GetReallyY(double y)
        {
            // A linear map of _minY.._maxY onto 0..ActualHeight, so it follows setUpDisPlay and
            // MakeChangeY.
            return FlawsView.ActualHeight / (_maxY - _minY) * (y - _minY);
        }
        /// <summary>
        /// 改变业界面的位置
        /// </summary>
        private void MakeChangeY(double y)
        {
            try
            {
                _maxY = y;
                // The step is the range divided by 23, and labels get step, 2 × step and so on in
                // child order, with one decimal. The range 0..50 gives 2.2, 4.3, ... and 50.0 on
                // the 23rd label.
                var jianju = (_maxY - _minY) / LabelCount;
                var shuzhi = jianju;
                foreach (var obj in addLabel.Children)
                {
                    UserControl1 addLabelToChangeY = obj as UserControl1;
                    if (addLabelToChangeY == null)
                        continue;
                    addLabelToChangeY.textData.Text = shuzhi.ToString("f1");
                    shuzhi = shuzhi + jianju;
                }
                // UCFlawArm items are placed with _maxY as just set; other children keep their
                // place.
                foreach (var obj in FlawsView.Children)
                {
                    UCFlawArm flawsViewToChangeY = obj as UCFlawArm;
                    if (flawsViewToChangeY == null)
                        continue;
                    SetReallyLocation(flawsViewToChangeY);
                }
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"MakeChangeY:{e.Message}");
            }
        }
        /// <summary>
        /// 显示的数据
        /// </summary>
        public void showBindData(int startData, int endData)
        {
            try
            {

                // A repeat call with the same end value returns at once. _endData starts at -1, and
                // addLabels sets it back to -1 when it rebuilds the labels, so those calls always run.
                if (_endData.Equals(endData))
                {
                    return;
                }
                this._endData = endData;
                LabelData labelDatas = label.getLabelData();
                labelDatas.Start = startData;
                labelDatas.End = endData;
                List<UserControl1> labels = label.getListObject();
                // The step uses integer division by count - 1. With 0..50 and 23 labels the step
                // is 2, so the labels read 0, 2, ... 44. If the steps overshoot End, as with 0..44
                // (the last step reaches 46), the method returns after the loop, and setUpDisPlay
                // is not called. Each label still gets its value, because the check comes after
                // the assignment.
                int itemValue = (endData - startData) / (labels.Count - 1);
                for (int i = 0; i < labels.Count; i++)
                {
                    // The label values come from the ruler's Start and step, unlike the texts that
                    // MakeChangeY writes from the display range.
                    labels[i].LabelText.runtimes = startData;
                    startData += itemValue;
                    if (startData > endData)
                    {
                        return;
                    }
                }
                // The display range is set to the label Start and End, which also stores them as
                // set data for later rebuilds.
                setUpDisPlay(labelDatas.Start, labelDatas.End);
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"showBindData:{e.Message}");
            }
        }
        /// <summary>
        /// 通过鼠标来改变起始位置以及结尾位置
        /// </summary>
        /// <param name="changX">起始位置改变的X</param>
        /// <param name="changY">结束位置改变的Y</param>
        public void changeWithMouse(double changX, double changY)
        {
            try
            {
                // Redraws every stored marker at the current scale, with the same Choice rule as
                // addLabels: 0 real, 1 empty, others skipped.
                FlawsView.Children.Clear();
                if (label.hasImageData()) //这个地方修改的是显示的东西，
                {
                    List<ImageData> disPlayImageLists = label.GetImageDatas();
                    for (int j = 0; j < disPlayImageLists.Count; j++)
                    {
                        ImageData imageData = disPlayImageLists[j];
                        if (imageData.Choice == 0)
                        {
                            UserControlReal defectMap = new UserControlReal();
                            FlawsView.Children.Add(defectMap);
                            System.Windows.Controls.Canvas.SetLeft(defectMap, GetReallyX(imageData.StartX, true));
                            System.Windows.Controls.Canvas.SetTop(defectMap, GetReallyY(imageData.StartY, true));
                        }
                        else if (imageData.Choice == 1)
                        {
                            UserControlEmpty defectMap = new UserControlEmpty();
                            FlawsView.Children.Add(defectMap);
                            System.Windows.Controls.Canvas.SetLeft(defectMap, GetReallyX(imageData.StartX, false));
                            System.Windows.Controls.Canvas.SetTop(defectMap, GetReallyY(imageData.StartY, false));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"changeWithMouse:{e.Message}");
            }
        }
        /// <summary>
        /// 显示图片放大效果
        /// </summary>
        private void Img_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double click opens the viewer. It gets the image's Source and its Tag, a
            // "Camera_n" text set in AddFlaw, and opens maximized and on top.
            if (e.ClickCount == 2)
            {
                FlawView dialog = FlawView.GetInstance((sender as Image).Source, (sender as Image).Tag.ToString());
                dialog.WindowState = WindowState.Maximized;
                dialog.Topmost = true;
                dialog.Focus();
                dialog.Show();
            }
        }
        /// <summary>
        /// 增加显示数据
        /// </summary>
        public void AddFlaw(MFlawInfo flaw)
        {
            try
            {
                // Each flaw adds three images, so 15 images mean five flaws. Only images are
                // counted, as the panel may hold defect markers too. The oldest three images are
                // dropped first to keep the list at five flaws.
                List<Image> images = FlawsView.Children.OfType<Image>().ToList();
                if (images.Count >= 15)
                {
                    images.GetRange(0, 3).ForEach(FlawsView.Children.Remove);
                }
                // flaw.Mats must hold at least three images. Each is converted with
                // UserConvert.Mat2BitmapSource and tagged Camera_1 to Camera_3, so the
                // double-click viewer can show the tag.
                for (int i = 0; i < 3; i++)
                {
                    Image image = new Image();
                    image.Width = 320;
                    image.Height = 160;
                    image.Tag = "Camera_" + (i + 1).ToString() + "";
                    image.MouseLeftButtonDown += Img_MouseLeftButtonDown;
                    image.Margin = new Thickness(0, 10, 0, 0);
                    image.Source = UserConvert.Mat2BitmapSource(flaw.Mats[i]);
                    FlawsView.Children.Add(image);
                    // Scrolls to the end after each image, so the newest flaw stays in view.
                    scroll.ScrollToEnd();
                }
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"AddFlaw:{e.Message}");
            }
        }

        private void AddLabel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (sender == null)
                return;
            // Before the first build the label list is empty, so nothing is rebuilt. After that,
            // each size change rebuilds the ruler at the same label count so that it scales to the
            // new canvas.
            if (label.getListObject().Count == 0)
            {
                return;
            }
            addLabels(label.getListObject().Count);
        }
        /// <summary>
        /// 改变疵点显示的位置
        /// </summary>

        public void reloadDefectShowData(List<DefectShowData> defectShowDatas)
        {
            try
            {

                DefectShowData defectShow = null;
                List<ControlUserOne> controlUserLists = squareBoxUtils.getUserControlFathers();
                int outType = 0;
                // Only the first entry with ground 1 is read, because outType makes the loop skip
                // the rest. If no entry has ground 1, defectShow stays null and every defect below
                // is drawn as a real marker.
                for (int i = 0; i < controlUserLists.Count; i++)
                {
                    int ground = controlUserLists[i].ground;
                    if (outType == 1)
                    {
                        continue;
                    }
                    else if (ground == 1)
                    {
                        outType++;
                        UserControOne userControOne2 = controlUserLists[i].userControOne;
                        StackPanel stackPanel1 = userControOne2.StackPanel;
                        // The hole, size and attribute texts are read by fixed child indexes in
                        // the SquareBox controls. Any change to that layout breaks these casts.
                        // When several entries have ground 1, the first one's values are used.
                        SquareBox.UserControl1 userControl1 = (SquareBox.UserControl1)stackPanel1.Children[2];
                        StackPanel stackPanel2 = userControl1.StackPanel;
                        StackPanel stackPanel3 = (StackPanel)stackPanel2.Children[0];
                        TextBlock textBlock1 = (TextBlock)stackPanel3.Children[1];
                        String hole = textBlock1.Text;
                        StackPanel stackPanel4 = (StackPanel)stackPanel2.Children[1];
                        TextBlock textBlock2 = (TextBlock)stackPanel4.Children[1];
                        String size = textBlock2.Text;
                        StackPanel stackPanel5 = (StackPanel)stackPanel2.Children[2];
                        TextBlock textBlock3 = (TextBlock)stackPanel5.Children[1];
                        String attribute = textBlock3.Text;
                        defectShow = new DefectShowData(hole, size, attribute);
                    }
                }
                FlawsView.Children.Clear();
                LabelData labelDatas = label.getLabelData();
                int startData = labelDatas.Start;
                int endData = labelDatas.End;
                double showDefectWidth = 0;
                double showDefectHeight = 0;
                // A defect whose hole, size and attribute all equal the values read from the
                // square box is drawn as an empty marker, and every other defect as a real one.
                // Defects beyond X 2.2 or outside label Start..End are skipped.
                for (int i = 0; i < defectShowDatas.Count; i++)
                {
                    if (defectShow != null && defectShow.hole.Equals(defectShowDatas[i].hole) && defectShow.size.Equals(defectShowDatas[i].size) && defectShow.attribute.Equals(defectShowDatas[i].attribute))
                    {
                        showDefectWidth = defectShowDatas[i].defectWidth;
                        showDefectHeight = defectShowDatas[i].defectHeight;
                        if (showDefectWidth > _maxX || showDefectHeight > endData || showDefectHeight < startData)
                        {
                            continue;
                        }
                        UserControlEmpty userControlEmpty = new UserControlEmpty();
                        FlawsView.Children.Add(userControlEmpty);
                        System.Windows.Controls.Canvas.SetLeft(userControlEmpty, GetReallyX(showDefectWidth, false));
                        System.Windows.Controls.Canvas.SetTop(userControlEmpty, GetReallyY(showDefectHeight, false));
                    }
                    else
                    {
                        showDefectWidth = defectShowDatas[i].defectWidth;
                        showDefectHeight = defectShowDatas[i].defectHeight;
                        if (showDefectWidth > _maxX || showDefectHeight > endData || showDefectHeight < startData)
                        {
                            continue;
                        }
                        UserControlReal userControlReal = new UserControlReal();
                        FlawsView.Children.Add(userControlReal);
                        System.Windows.Controls.Canvas.SetLeft(userControlReal, GetReallyX(showDefectWidth, true));
                        System.Windows.Controls.Canvas.SetTop(userControlReal, GetReallyY(showDefectHeight, true));
                    }
                }
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"reloadDefectShowData:{e.Message}");
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Builds 23 labels and then binds them to the initial range 0..50 taken from _minY
                // and _maxY.
                addLabels(LabelCount);
                showBindData((int)_minY, (int)_maxY);
            }
            catch (Exception error)
            {
                LogisTrac.WriteLog($"UserControl_Loaded:{error.Message}");
            }
        }
        /// <summary>
        /// 根据未知的Y获取真实的Y
        /// </summary>
        private double GetReallyY(double y, bool isSelected = false)
        {
            try
            {
                LabelData labelData = label.getLabelData();
                // Maps label Start..End onto the canvas height. Height 500 with 0..50 gives 10 px
                // a unit, so Y 25 lands at 250 - 12 = 238 for a real marker.
                double unitLength = FlawsView.ActualHeight / (labelData.End - labelData.Start);
                int size = 17;
                if (isSelected)
                {
                    size -= 5;
                }
                return unitLength * (y - labelData.Start) - size;
            }
            catch (Exception e)
            {
                LogisTrac.WriteLog($"GetReallyY:{e.Message}");
                return 0;
            }
        }
        /// <summary>
        /// 根据未知的X获取真实的X
        /// </summary>
        public double GetReallyX(double x, bool isSelected = false)
        {
            // Scales 0.._maxX onto the width, ignoring _minX. Width 440 and X 1.1 give 220 - 12 =
            // 208 for a real marker, or 203 for an empty one.
            double unitLength = FlawsView.ActualWidth / _maxX;
            int size = 17;
            if (isSelected)
            {
                size -= 5;
            }
            return unitLength * x - size;
        }
        private void scroll_TouchDown(object sender, TouchEventArgs e)
        {
            _startVerticalOffset = scroll.VerticalOffset;
            _startPosition = e.GetTouchPoint(this).Position;
            // The handler is removed before it is added, so repeated TouchDown events never attach
            // it twice.
            scroll.TouchMove -= new EventHandler<TouchEventArgs>(Scroll_TouchMove);
            scroll.TouchMove += new EventHandler<TouchEventArgs>(Scroll_TouchMove);
        }
        // 处理滚动区域的TouchMove事件
        private void Scroll_TouchMove(object sender, TouchEventArgs e)
        {
            TouchPoint touchPoint = e.GetTouchPoint(this);
            // The drag distance is measured from the TouchDown point, so dragging down 30 px
            // scrolls up 30 px from the saved offset.
            double verticalChange = touchPoint.Position.Y - _startPosition.Y;
            scroll.ScrollToVerticalOffset(_startVerticalOffset - verticalChange);
        }

        private void scroll_TouchUp(object sender, TouchEventArgs e)
        {
            // Removing the handler ends the drag. Touch moves after TouchUp no longer scroll.
            scroll.TouchMove -= new EventHandler<TouchEventArgs>(Scroll_TouchMove);
        }

    }
}
