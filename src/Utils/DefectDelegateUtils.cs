using System.Collections.Generic;
using MIVARA.Spin.ViewModle.Models;

namespace MIVARA.Spin.View.Utils
{
    public class DefectDelegateUtils
    {
        /// <summary>
        /// Null until a listener assigns it, so invoking it before then throws.
        /// </summary>
        public MyDeleagate myDel = null;
        public delegate void MyDeleagate(List<DefectData> defectDatas);
    }
}
