/*
 * Holds a callback slot, null until assigned, that receives a list of DefectPreviewArea entries.
 */
using System.Collections.Generic;
using MIVARA.Spin.ViewModle.Models;

namespace MIVARA.Spin.View.Utils
{
    public class DefectPreviewDelegateUtil
    {
        public MyDelegate myDel = null;
        public delegate void MyDelegate(List<DefectPreviewArea> defectOverviewAreas);
    }
}
