/*
 * Holds a pack URI prefix for image resources in an application assembly.
 */
namespace MIVARA.Spin.View.Utils
{
    public class ConstUtil
    {
        public static readonly string IMAGE_PATH = "pack://application:,,,/OS.Spin.View;component/images/LittleGirl/";
    }
}
