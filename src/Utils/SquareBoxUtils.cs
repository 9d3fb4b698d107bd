/*
 * Keeps state shared by the square-box controls: a list of ControlUserOne pairings, a list of
 * DefectShowData, a single DefectShowData, and the delegate holders through which clicks are
 * published. All of this lives in static fields and is assigned by the constructor, which
 * getInstance runs once under a lock. A UserControl4 click marks one pairing as selected. A
 * UserControl2 click finds the pairing whose UserControl4 canvas holds that control, reads the
 * defect text out of the pairing's UserControOne layout, and removes the matching defect entries
 * and the pairing. Getters return the live objects, so callers share and mutate the same state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using MIVARA.Spin.Common;
using MIVARA.Spin.View.SquareBox;
using MIVARA.Spin.ViewModle.Models;

namespace MIVARA.Spin.View.Utils
{
    public class SquareBoxUtils
    {
        #region 属性
        private static SquareBoxUtils _squareBoxUtils = null;
        private static object _lock = new object();
        /// <summary>
        /// updateUserControlFathers sets ground 1 on the pairings holding the clicked UserControl4
        /// and 0 on the rest.
        /// </summary>
        private static List<ControlUserOne> _userControlFathers = null;
        private static List<DefectShowData> _defectShowDatas = null;
        private static SquareBoxDelegateUtil _squareBoxDelegateUtil = null;
        private static SquareBoxDefectDelegateUtil _squareBoxDefectDelegateUtil = null;
        private static DefectShowDelegateUtil _defectShowDelegateUtil = null;
        /// <summary>
        /// 单独控制添加
        /// </summary>
        private static DefectShowData _defectShowData = null;
        #endregion
        /// <summary>
        /// 确保userControlFathers / defectShowDatas 在这里有数据
        /// </summary>
        public SquareBoxUtils()
        {
            // These are static fields, so each construction, including one outside getInstance,
            // replaces the lists and delegate holders that other code may already hold.
            _userControlFathers = new List<ControlUserOne>();
            _squareBoxDefectDelegateUtil = new SquareBoxDefectDelegateUtil();
            _defectShowDatas = new List<DefectShowData>();
            _squareBoxDelegateUtil = new SquareBoxDelegateUtil();
            _defectShowDelegateUtil = new DefectShowDelegateUtil();
            _defectShowData = new DefectShowData();
        }
        public DefectShowData getDefect()
        {
            return _defectShowData;
        }
        public void clearOneDefectShowData()
        {
            // After this, getDefect returns null until the constructor runs again.
            _defectShowData = null;
        }
        /// <summary>
        /// getDefectShowDelegateUtil
        /// </summary>
        /// <returns>DefectShowDelegateUtil</returns>
        public DefectShowDelegateUtil getDefectShowDelegateUtil()
        {
            return _defectShowDelegateUtil;
        }
        /// <summary>
        /// getSquareBoxDefectDelegateUtil
        /// </summary>
        /// <returns></returns>
        public SquareBoxDefectDelegateUtil getSquareBoxDefectDelegateUtil() {
            return _squareBoxDefectDelegateUtil;
        }
        /// <summary>
        /// getControlUserOnes
        /// </summary>
        /// <returns>List&lt;ControlUserOne&gt;</returns>
        public List<ControlUserOne> getControlUserOnes() {
            // Returns the live list, not a copy; changes made through it alter the shared state.
            return _userControlFathers;
        }
        /// <summary>
        /// findSelectedControOne
        /// </summary>
        /// <returns></returns>
        public UserControOne findSelectedControOne()
        {
            try {
                // Returns the UserControOne of the first pairing with ground 1, or null when none
                // is flagged or the list is empty; an exception is logged and also yields null.
                for (int i = 0; i < _userControlFathers.Count; i++) {
                    if (_userControlFathers[i].ground == 1) {
                        return _userControlFathers[i].userControOne;
                    }
                }
            }
            catch (Exception ex) {
                LogisTrac.WriteLog(string.Format("findSelectedControOne:{0}",ex.Message));
            }
            return null;
        }
        /// <summary>
        /// clearControlUserOnes
        /// </summary>
        public void clearControlUserOnes() {
            // The null check covers a list replaced with null through setUserControlFathers.
            if (_userControlFathers != null && _userControlFathers.Count>0) {
                _userControlFathers.Clear();
            }
        }
        /// <summary>
        /// getSquareBoxDelegateUtil
        /// </summary>
        /// <returns></returns>
        public SquareBoxDelegateUtil getSquareBoxDelegateUtil()
        {
            return _squareBoxDelegateUtil;
        }
        /// <summary>
        /// addDefectShowData
        /// </summary>
        /// <param name="defectShowData"></param>
        public void addDefectShowData(DefectShowData defectShowData)
        {
            // Nothing is added when the list is null or Contains already reports an equal entry,
            // so repeated adds of the same item keep one copy.
            if (_defectShowDatas != null && !_defectShowDatas.Contains(defectShowData))
            {
                _defectShowDatas.Add(defectShowData);
            }
        }
        /// <summary>
        /// clearDefectShowData
        /// </summary>
        public void clearDefectShowData() {
            if (_defectShowDatas!=null&&_defectShowDatas.Count>0) {
                _defectShowDatas.Clear();
            }
        }
        /// <summary>
        /// 单例
        /// </summary>
        /// <returns>SquareBoxUtils</returns>
        public static SquareBoxUtils getInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test keeps two threads that both passed the outer test from each
            // constructing one.
            if (_squareBoxUtils == null)
            {
                lock (_lock)
                {
                    if (_squareBoxUtils == null)
                    {
                        _squareBoxUtils = new SquareBoxUtils();
                    }
                }
            }
            return _squareBoxUtils;
        }
        #region DefectShowDatas
        /// <summary>
        /// set DefectShowDatas
        /// </summary>
        /// <param name="defectShowDatas"></param>
        public void setDefectShowDatas(List<DefectShowData> defectShowDatas) { 
           // Replaces the shared list reference; the caller's list becomes the one later getters
           // return and later removals modify.
           _defectShowDatas = defectShowDatas;
        }
        /// <summary>
        /// get DefectShowDatas
        /// </summary>
        /// <returns>List</returns>
        public List<DefectShowData> getDefectShowDatas() { 
            return _defectShowDatas;
        }
        #endregion
        #region UserControlFathers
        public void setUserControlFathers(List<ControlUserOne> userControlFathers) { 
            // Replaces the shared pairing list; passing null makes the update, lookup and removal
            // methods treat the list as empty.
            _userControlFathers = userControlFathers;
        }
        public List<ControlUserOne> getUserControlFathers() { 
            return _userControlFathers;
        }
        /// <summary>
        /// update UserControlFathers
        /// </summary>
        /// <param name="userControl4"></param>
        public void updateUserControlFathers(UserControl4 userControl4)
        {
            try {
                // With an empty list or a control that is not present, every ground flag is left
                // as it was, so clicking an unknown control keeps the current selection.
                if (_userControlFathers != null && _userControlFathers.Count > 0)
                {
                    if (isExistUserControl4(userControl4))
                    {
                        for (int i = 0; i < _userControlFathers.Count; i++)
                        {
                            ControlUserOne controlUserOne = _userControlFathers[i];
                            // UserControl4 is a DependencyObject, whose sealed Equals compares by
                            // reference, so only the same control instance matches.
                            if (userControl4.Equals(controlUserOne.userControl4))
                            {
                                controlUserOne.ground = 1;
                            }
                            else
                            {
                                controlUserOne.ground = 0;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("updateUserControlFathers:{0}",ex.Message));
            }
        }
        public bool isExistUserControl4(UserControl4 userControl4)
        {
            try {
                bool bl = false;
                if (_userControlFathers != null && _userControlFathers.Count > 0)
                {

                    // Scanning continues after a match; the result is true if any pairing holds
                    // the control.
                    for (int i = 0; i < _userControlFathers.Count; i++)
                    {
                        ControlUserOne controlUserOne = _userControlFathers[i];
                        if (userControl4.Equals(controlUserOne.userControl4))
                        {
                            bl = true;
                        }
                    }

                }
                return bl;
            }
            catch (Exception ex) {
                LogisTrac.WriteLog(string.Format("isExistUserControl4:{0}",ex.Message));
                // Any exception, including one from a null argument, is logged and reported as not
                // found.
                return false;
            }
        }
        public void removeUserControlFathers(UserControl2 userControl2)
        {
            try
            {
                if (_userControlFathers != null && _userControlFathers.Count > 0)
                {
                    for (int i = 0; i < _userControlFathers.Count; i++)
                    {
                        ControlUserOne controlUserOne = _userControlFathers[i];
                        UserControl4 userControl4 = controlUserOne.userControl4;
                        Canvas canvas4 = userControl4.Canvas;
                        // Child index 1 of each UserControl4 canvas must be a UserControl2; any
                        // other child throws, and the catch logs it and ends the whole scan.
                        UserControl2 userControl22 = (UserControl2)canvas4.Children[1];
                        if (userControl2.Equals(userControl22))
                        {
                            // Drops the pairing whose canvas holds the clicked UserControl2, using
                            // the same lookup as removeDefectShowDatas.
                            _userControlFathers.Remove(_userControlFathers[i]);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("removeUserControlFathers:{0}",ex.Message));
            }
        }
        #endregion
        /// <summary>
        /// removeDefectShowDatas
        /// </summary>
        /// <param name="userControl2"></param>
        public void removeDefectShowDatas(UserControl2 userControl2) { 
            try {
                // If several pairings match, the last one found in the loop decides which defect
                // record is rebuilt and removed.
                UserControOne removeControOne = null;
                DefectShowData removeDefectShowData = null;
                if (_userControlFathers != null && _userControlFathers.Count > 0)
                {
                    for (int i = 0; i < _userControlFathers.Count; i++)
                    {
                        ControlUserOne controlUserOne = _userControlFathers[i];
                        UserControl4 userControl4 = controlUserOne.userControl4;
                        Canvas canvas4 = userControl4.Canvas;
                        // Same lookup as in removeUserControlFathers: canvas child 1 must be the
                        // UserControl2 being compared.
                        UserControl2 userControl22 = (UserControl2)canvas4.Children[1];
                        if (userControl2.Equals(userControl22))
                        {
                            removeControOne = controlUserOne.userControOne;
                            StackPanel stackPanel01 = removeControOne.StackPanel;
                            // Walks a fixed layout. Child 2 of the UserControOne panel is a
                            // UserControl1, and its panel holds three rows. In each row, child 1
                            // is the TextBlock that holds the value. Rows 0, 1 and 2 give hole,
                            // size and attribute.
                            UserControl1 userControl1 = (UserControl1)stackPanel01.Children[2];
                            StackPanel stackPanel02 = userControl1.StackPanel;
                            StackPanel child = (StackPanel)stackPanel02.Children[0];
                            TextBlock textholeNum = (TextBlock)child.Children[1];
                            string holeNum = textholeNum.Text;
                            StackPanel child1 = (StackPanel)stackPanel02.Children[1];
                            TextBlock textsizeNum = (TextBlock)child1.Children[1];
                            string sizeNum = textsizeNum.Text;
                            StackPanel child2 = (StackPanel)stackPanel02.Children[2];
                            TextBlock textattZero = (TextBlock)child2.Children[1];
                            string attZero = textattZero.Text;
                            // Builds a probe record from the displayed text; it is matched against
                            // the list by field values below, not by reference.
                            removeDefectShowData = new DefectShowData(holeNum, sizeNum, attZero);
                        }

                    }
                }
                // When no pairing matched, the defect list is left unchanged.
                if (removeDefectShowData != null)
                {
                    if (_defectShowDatas != null && _defectShowDatas.Count != 0)
                    {
                        // Walks from the end, so a removal never shifts an unchecked entry.
                        for (int i = _defectShowDatas.Count - 1; i >= 0; i--)
                        {
                            // An entry is removed only when hole, size and attribute all match.
                            // Every matching entry is removed, so duplicates go together. Example:
                            // with entries (3, 5, A), (3, 5, A) and (4, 5, A), a probe of (3, 5,
                            // A) leaves only (4, 5, A).
                            if (removeDefectShowData.hole.Equals(_defectShowDatas[i].hole) &&
                                removeDefectShowData.size.Equals(_defectShowDatas[i].size) &&
                                removeDefectShowData.attribute.Equals(_defectShowDatas[i].attribute))
                                _defectShowDatas.Remove(_defectShowDatas[i]);
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogisTrac.WriteLog(string.Format("removeDefectShowDatas:{0}",ex.Message));
            }
        }

    }
}
