/*
 * Connects the recording of flaws to the window's controls. The constructor hands the card-list,
 * card-selection and snapshot-selection hooks to their owners and sets Controller's flaw and zero
 * hooks, then starts the machine. Each flaw Controller records reaches OnFlawAdded. That method
 * feeds the flaw to the live list, snapshot panel and defect map and builds a card whose Tag holds
 * its DefectShowData. ShowDefects later drops cards whose data has left the list, and OnZero
 * clears all of these stores together.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MIVARA.Spin.Commands;
using MIVARA.Spin.Common;
using MIVARA.Spin.Modle.SystemLayer;
using MIVARA.Spin.Running;
using MIVARA.Spin.View.SquareBox;
using MIVARA.Spin.View.Utils;
using MIVARA.Spin.ViewModle.Flaw;
using MIVARA.Spin.ViewModle.Models;

namespace MIVARA.Spin.View.Windows
{
    /// <summary>
    /// 主窗口：放置各个控件，连接疵点卡片与 Controller 的委托，再启动验布机
    /// </summary>
    public partial class MainWindow : Window
    {
        private SquareBoxUtils squareBoxUtils = SquareBoxUtils.getInstance();

        public MainWindow()
        {
            InitializeComponent();
            squareBoxUtils.getDefectShowDelegateUtil().defectShowDelegate = ShowDefects;
            squareBoxUtils.getSquareBoxDefectDelegateUtil().squareBoxDefectDelegate = MarkSelectedCard;
            snapInfo.EventFlawSelected = defectMap.Selected;
            Controller.GetInstance().EventFlawAdded = OnFlawAdded;
            Controller.GetInstance().EventZero = OnZero;
            // Started last, after every hook is set, so no flaw is recorded before OnFlawAdded is
            // connected.
            InspectionMachine.GetInstance().Start();
        }

        /// <summary>
        /// 重画疵点图，并拿掉数据已不在列表中的卡片（卡片的 x）
        /// </summary>
        private void ShowDefects(List<DefectShowData> defectShowDatas)
        {
            defectMap.reloadDefectShowData(defectShowDatas);
            // Walks backwards so RemoveAt does not shift the cards still to be checked.
            for (int i = boxes.Children.Count - 1; i >= 0; i--)
            {
                UserControOne card = (UserControOne)boxes.Children[i];
                // DefectShowData does not override Equals, so Contains matches by reference: a
                // card stays only while the very object in its Tag is still in the list.
                if (!defectShowDatas.Contains((DefectShowData)card.Tag))
                    boxes.Children.RemoveAt(i);
            }
        }

        /// <summary>
        /// 标出选中的卡片（ground 1）
        /// </summary>
        private void MarkSelectedCard(List<ControlUserOne> controlUserOnes)
        {
            foreach (ControlUserOne controlUserOne in controlUserOnes)
                controlUserOne.userControOne.Background = controlUserOne.ground == 1 ? Brushes.LightSkyBlue : Brushes.Transparent;
        }

        /// <summary>
        /// 记录了一个瑕疵：实时列表、快照、相机图像、疵点图数据和疵点卡片
        /// </summary>
        private void OnFlawAdded(MFlawInfo flaw)
        {
            try
            {
                // AddFlaw increments FlawCount before raising the hook, so the first flaw gets id
                // "1" and ids follow the counter.
                string id = Controller.GetInstance().FlawCount.ToString();
                // Only the first camera's image becomes the snapshot; the same frozen bitmap is
                // shown in the snapshot panel and on the card.
                BitmapSource snap = UserConvert.Mat2BitmapSource(flaw.Mats[0]);
                flawList.AddFlaw(new MFlaw { FlawName = flaw.FlawName, CenterY = flaw.CenterY });
                snapInfo.AddFlawSnap(new MFlawSnapView { Id = id, SnapInfo = snap, FlawName = flaw.FlawName, CenterX = flaw.CenterX, CenterY = flaw.CenterY });
                defectMap.AddFlaw(flaw);
                defectMap.addDefectMap(new ImageData { StartX = flaw.CenterX, StartY = flaw.CenterY });

                DefectShowData defectShowData = new DefectShowData(id, flaw.FlawSize.ToString(), flaw.FlawName) { defectWidth = flaw.CenterX, defectHeight = flaw.CenterY };
                squareBoxUtils.addDefectShowData(defectShowData);
                UserControl4 box = new UserControl4 { Width = 160, Height = 80 };
                box.Image.Width = 160;
                box.Image.Height = 80;
                box.Image.Source = snap;
                UserControl1 texts = new UserControl1();
                texts.textBlockOne.Text = defectShowData.hole;
                texts.textBlockTwo.Text = defectShowData.size;
                texts.textBlockThree.Text = defectShowData.attribute;
                UserControOne card = new UserControOne { Tag = defectShowData, Margin = new Thickness(5) };
                card.StackPanel.Children.Add(new TextBlock { Text = flaw.FlawName });
                card.StackPanel.Children.Add(box);
                card.StackPanel.Children.Add(texts);
                // Registered with ground 0, which MarkSelectedCard paints transparent until a
                // selection sets it to 1.
                squareBoxUtils.getControlUserOnes().Add(new ControlUserOne(card, box, 0));
                boxes.Children.Add(card);
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("OnFlawAdded:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 清零：清空实时列表、快照、相机图像、疵点图数据和疵点卡片
        /// </summary>
        private void OnZero()
        {
            flawList.Zero();
            snapInfo.Zero();
            defectMap.Zero();
            squareBoxUtils.clearDefectShowData();
            squareBoxUtils.clearControlUserOnes();
            LabelUtils.getInstance().clearImageData();
            // Cards go along with the lists that feed them, so no card outlives its data.
            boxes.Children.Clear();
        }
    }
}
