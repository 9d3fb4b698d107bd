namespace MIVARA.Spin.ViewModle.Models
{
    /// <summary>
    /// 疵点数据（DefectDelegateUtils 的列表元素）
    /// </summary>
    public class DefectData
    {
    }
}
