using OpenCvSharp;

namespace MIVARA.Spin.ViewModle.Flaw
{
    /// <summary>
    /// 检出的瑕疵
    /// </summary>
    public class MFlawInfo
    {
        /// <summary>
        /// 三个相机的图像，每个相机一张
        /// </summary>
        public Mat[] Mats { get; set; }
        public string FlawName { get; set; }
        /// <summary>
        /// 大小 (mm)
        /// </summary>
        public double FlawSize { get; set; }
        /// <summary>
        /// 宽向位置 (m, 0-2.2)
        /// </summary>
        public double CenterX { get; set; }
        /// <summary>
        /// 长向位置 (m)
        /// </summary>
        public double CenterY { get; set; }
        /// <summary>
        /// 计分
        /// </summary>
        public int Score { get; set; }
    }
}
