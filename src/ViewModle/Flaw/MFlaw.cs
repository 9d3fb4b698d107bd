namespace MIVARA.Spin.ViewModle.Flaw
{
    /// <summary>
    /// 实时瑕疵列表的一行
    /// </summary>
    public class MFlaw
    {
        public string Id { get; set; }
        public string FlawName { get; set; }
        /// <summary>
        /// 长向位置 (m)
        /// </summary>
        public double CenterY { get; set; }
    }
}
