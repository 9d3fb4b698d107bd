/*
 * Carries one flaw's snapshot image with its id, name and widthwise and lengthwise position for
 * the snapshot panel.
 */
using System.Windows.Media.Imaging;

namespace MIVARA.Spin.ViewModle.Flaw
{
    /// <summary>
    /// 瑕疵快照
    /// </summary>
    public class MFlawSnapView
    {
        public string Id { get; set; }
        public BitmapSource SnapInfo { get; set; }
        public string FlawName { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }
}
