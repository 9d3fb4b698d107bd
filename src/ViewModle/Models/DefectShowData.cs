/*
 * Card data for one defect; MainWindow fills hole with the flaw count, size with the flaw size
 * text, attribute with its name, and defectWidth/defectHeight with the widthwise and lengthwise
 * positions.
 */
namespace MIVARA.Spin.ViewModle.Models
{
    /// <summary>
    /// 疵点卡片数据：编号、大小、属性，以及在疵点图上的位置（宽向与长向）
    /// </summary>
    public class DefectShowData
    {
        public DefectShowData() { }
        public DefectShowData(string hole, string size, string attribute)
        {
            this.hole = hole;
            this.size = size;
            this.attribute = attribute;
        }
        public string hole { get; set; }
        public string size { get; set; }
        public string attribute { get; set; }
        public double defectWidth { get; set; }
        public double defectHeight { get; set; }
    }
}
