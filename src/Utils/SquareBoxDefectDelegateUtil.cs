/*
 * Holds one public delegate field that passes a list of ControlUserOne items to whoever assigns
 * it.
 */
using System.Collections.Generic;

namespace MIVARA.Spin.View.Utils
{
    public class SquareBoxDefectDelegateUtil
    {
        public delegate void SquareBoxDefectDelegate(List<ControlUserOne> userControOnes);
        public SquareBoxDefectDelegate squareBoxDefectDelegate;
    }
}
