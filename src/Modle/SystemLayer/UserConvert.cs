/*
 * Turns an 8-bit three-channel OpenCV image into a WPF bitmap, using the Mat's row step as stride;
 * freezing makes it read-only and usable from other threads.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using OpenCvSharp;

namespace MIVARA.Spin.Modle.SystemLayer
{
    /// <summary>
    /// 图像转换
    /// </summary>
    public static class UserConvert
    {
        /// <summary>
        /// 8 位 BGR 的 Mat 转为冻结的 BitmapSource
        /// </summary>
        public static BitmapSource Mat2BitmapSource(Mat mat)
        {
            int stride = (int)mat.Step();
            BitmapSource bitmap = BitmapSource.Create(mat.Cols, mat.Rows, 96, 96, PixelFormats.Bgr24, null, mat.Data, stride * mat.Rows, stride);
            bitmap.Freeze();
            return bitmap;
        }
    }
}
