/*
 * On a mouse press, marks the clicked control's pairing as selected in the shared SquareBoxUtils
 * list. It then sends that pairing list to the SquareBoxDefectDelegateUtil callback and the
 * current defect list to the DefectShowDelegateUtil callback. Image and Canvas expose the logo and
 * canvas4 elements; SquareBoxUtils reads the Canvas children to find the UserControl2 held inside.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;

using MIVARA.Spin.View.Utils;
using MIVARA.Spin.Common;

namespace MIVARA.Spin.View.SquareBox
{
    /// <summary>
    /// UserControl4.xaml 的交互逻辑
    /// </summary>
    public partial class UserControl4 : UserControl
    {
        private SquareBoxUtils squareBox = SquareBoxUtils.getInstance();

        public UserControl4()
        {
            InitializeComponent();
        }
        public Image Image
        {
            get { return logo; }
            set { logo = value; }
        }
        /// <summary>
        /// Read-only; SquareBoxUtils casts child index 1 of this canvas to UserControl2 when
        /// matching clicks.
        /// </summary>
        public Canvas Canvas
        {
            get { return canvas4; }
        }
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                UserControl4 uc4 = (UserControl4)sender;
                // Sets ground to 1 on the pairing holding this control and 0 on all others; a
                // control absent from the list leaves every flag unchanged.
                squareBox.updateUserControlFathers(uc4);
                //send squareBoxDefectDelegateUtil message;
                SquareBoxDefectDelegateUtil squareBoxDefectDelegateUtil = squareBox.getSquareBoxDefectDelegateUtil();
                List<ControlUserOne> controlUserOnes = squareBox.getUserControlFathers();
                squareBoxDefectDelegateUtil.squareBoxDefectDelegate(controlUserOnes);

                //send defectShowDelegateUtil message;
                DefectShowDelegateUtil defectShowDelegateUtil = squareBox.getDefectShowDelegateUtil();
                var defectShowDatas = squareBox.getDefectShowDatas();
                defectShowDelegateUtil.defectShowDelegate(defectShowDatas);
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("UserControl_MouseDown:{0}",ex.Message));
            }
        }
    }
}
