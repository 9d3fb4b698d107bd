/*
 * On a mouse press, removes the clicked control's defect entry from the shared SquareBoxUtils
 * state, publishes the remaining defect list through the DefectShowDelegateUtil callback, and then
 * drops the matching ControlUserOne pairing. The order matters: removeDefectShowDatas finds the
 * defect by walking the pairing list, so the pairing must still be present when it runs.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using MIVARA.Spin.View.Utils;
using MIVARA.Spin.Common;

namespace MIVARA.Spin.View.SquareBox
{
    /// <summary>
    /// UserControl2.xaml 的交互逻辑
    /// </summary>
    public partial class UserControl2 : UserControl
    {
        private SquareBoxUtils squareBoxUtils = SquareBoxUtils.getInstance();
        public UserControl2()
        {
            InitializeComponent();
        }
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The cast expects the handler to be attached to a UserControl2; any exception
                // here or below is logged and the remaining steps are skipped.
                UserControl2 userControl2 = (UserControl2)sender;
                //remove DefectShowData
                squareBoxUtils.removeDefectShowDatas(userControl2);
                //send defectShowDatas 
                DefectShowDelegateUtil defectShowDelegateUtil = squareBoxUtils.getDefectShowDelegateUtil();
                // The list is read after the removal, so subscribers receive it without the
                // clicked control's defect.
                var defectShowDatas = squareBoxUtils.getDefectShowDatas();
                defectShowDelegateUtil.defectShowDelegate(defectShowDatas);
                //remove this UserControl2 ,UserControl4 UserControOne from list;
                squareBoxUtils.removeUserControlFathers(userControl2);

            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("UserControl_MouseDown:{0}",ex.Message));
            }
        }
    }
}
