namespace MIVARA.Spin.ViewModle.Models
{
    /// <summary>
    /// 疵点预览区域（DefectPreviewDelegateUtil 的列表元素）
    /// </summary>
    public class DefectPreviewArea
    {
    }
}
