/*
 * A process-wide holder, reached through getInstance, for label controls, image data, a LabelData
 * and SetData pair, and one UserControl3. All state lives in static fields that the constructor
 * assigns, so each construction replaces everything held so far. Lists are returned as live
 * references, so callers see and make changes in place. hasSetData and hasLabelData treat a range
 * as present once Start or End is non-zero.
 */
using MIVARA.Spin.View.MainWindowControls;
using MIVARA.Spin.ViewModle.Models;
using System.Collections.Generic;

namespace MIVARA.Spin.View.Utils
{
    public class LabelUtils
    {
        private static LabelUtils _LabelUtils = null;

        private static List<UserControl1> _UserControl = null;

        private static LabelData _LabelData = null;

        private static SetData _SetData = null;

        private static UserControl3 _UserControl3 = null;

        private static object LabelUtils_lock = new object();

        private static List<ImageData> _ImageData = null;

        public void clearImageData()
        {
            // The call does nothing when the list is null or already empty.
            if(_ImageData!=null && _ImageData.Count > 0)
            {
                _ImageData.Clear();
            }
        }

        /// <summary>
        /// Returns true when image data is present and false when the list is empty.
        /// </summary>
        public bool hasImageData()
        {
            bool result = false;
            if(_ImageData != null && _ImageData.Count>0)
            {
                result = true;
            }
            return result;
        }

        public void addImageData(ImageData image)
        {
            // Contains relies on ImageData's Equals, so an equal item already in the list is
            // skipped.
            if(_ImageData != null && !_ImageData.Contains(image))
            {
                _ImageData.Add(image);
            }
        }

        public List<ImageData> GetImageDatas()
        {
            // This returns the live list, not a copy, so clearImageData also empties what callers
            // hold.
            return _ImageData;
        }

        /// <summary>
        /// The constructor is public and writes the static fields, so calling new LabelUtils()
        /// again discards the singleton's lists and data.
        /// </summary>
        public LabelUtils()
        {
            _UserControl = new List<UserControl1>();
            _ImageData = new List<ImageData>();
            _LabelData = new LabelData();
            _SetData = new SetData();
            _UserControl3 = new UserControl3();
        }

        public UserControl3 getUserControl3()
        {
            return _UserControl3;
        }

        public static LabelUtils getInstance()
        {
            // The outer check skips the lock once the instance exists. The inner check stops two
            // threads that both passed the outer check from each creating an instance.
            if (_LabelUtils == null)
            {
                lock (LabelUtils_lock)
                {
                    if (_LabelUtils == null)
                    {
                        _LabelUtils = new LabelUtils();
                    }
                }
            }

            return _LabelUtils;
        }

        public void addLabels(UserControl1 userControl1)
        {
            // The same control is registered at most once, so getNumbers counts distinct controls.
            if(!_UserControl.Contains(userControl1))
            {
                _UserControl.Add(userControl1);
            }
        }

        public void deleteLabels()
        {
            if(_UserControl!=null && _UserControl.Count>0)
            {
                _UserControl.Clear();
            }
        }

        /// <summary>
        /// This is static, but _UserControl is null until an instance has been constructed, so
        /// getInstance must run first.
        /// </summary>
        public static int getNumbers()
        {
            return _UserControl.Count;
        }

        public List<UserControl1> getListObject()
        {
            return _UserControl;
        }

        public LabelData getLabelData()
        {
            return _LabelData;
        }

        public SetData getSetData()
        {
            return _SetData;
        }

        public bool hasSetData()
        {
            bool result = false;
            // For example, Start 0 and End 5 gives true, while Start 0 and End 0 gives false. A
            // range from 0 to 0 therefore counts as unset.
            if(_SetData.Start!=0 || _SetData.End != 0)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Same rule as hasSetData, applied to the label data: true once either end is non-zero.
        /// </summary>
        public bool hasLabelData()
        {
            bool result = false;
            if (_LabelData.Start!=0 || _LabelData.End != 0)
            {
                result = true;
            }
            return result;
        }
    }
}
