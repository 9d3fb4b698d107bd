/*
 * Holds the callback that UserControl2 and UserControl4 invoke with the current shared list of
 * DefectShowData.
 */
using System.Collections.Generic;
using MIVARA.Spin.ViewModle.Models;

namespace MIVARA.Spin.View.Utils
{
    public class DefectShowDelegateUtil
    {
        public DefectShowDelegate defectShowDelegate;
        public delegate void DefectShowDelegate(List<DefectShowData> defectShowDatas);
    }
}
