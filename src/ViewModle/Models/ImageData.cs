namespace MIVARA.Spin.ViewModle.Models
{
    /// <summary>
    /// 疵点图数据：位置，Choice 0 / Type 1 为实际疵点，Choice 1 / Type 2 为非实际疵点
    /// </summary>
    public class ImageData
    {
        public double StartX { get; set; }
        public double StartY { get; set; }
        public int Choice { get; set; }
        public int Type { get; set; }
    }
}
