/*
 * Holds a double start and end; nothing checks their order.
 */
namespace MIVARA.Spin.ViewModle.Models
{
    /// <summary>
    /// 界面显示的范围
    /// </summary>
    public class SetData
    {
        public double Start { get; set; }
        public double End { get; set; }
    }
}
