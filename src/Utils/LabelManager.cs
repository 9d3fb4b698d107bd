/*
 * Declares an internal generic contract that maps a T to a T.
 */
namespace MIVARA.Spin.View.Utils
{
    internal interface LabelManager<T>
    {
        /// <summary>
        /// Input and output share T, which carries no constraints.
        /// </summary>
        T GetT(T t);
    }
}
