/*
 * Holds an integer start and end; nothing checks their order.
 */
namespace MIVARA.Spin.ViewModle.Models
{
    /// <summary>
    /// 标尺的起止数值
    /// </summary>
    public class LabelData
    {
        public int Start { get; set; }
        public int End { get; set; }
    }
}
