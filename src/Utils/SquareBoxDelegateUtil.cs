/*
 * Holds one public delegate field that passes a list of DefectShowData to whoever assigns it.
 */
using MIVARA.Spin.ViewModle.Models;
using System.Collections.Generic;

namespace MIVARA.Spin.View.Utils
{
    public class SquareBoxDelegateUtil
    {
        public delegate void SquareBoxDelegate(List<DefectShowData> defectShowDatas);
        public SquareBoxDelegate squareBoxDelegate;
    }
}
