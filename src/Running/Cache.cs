namespace MIVARA.Spin.Running
{
    /// <summary>
    /// 运行时数据：米数、速度、门幅、帧数与验布模式
    /// </summary>
    public class Cache
    {
        private static Cache _cache = null;
        private static object _lock = new object();

        /// <summary>
        /// 检查米数 (m)
        /// </summary>
        public double CMeter { get; set; }

        /// <summary>
        /// 速度 (m/min)
        /// </summary>
        public double Speed { get; set; }

        /// <summary>
        /// 自动验布；手动验布时不记录瑕疵
        /// </summary>
        public bool AutoFlaw { get; set; } = true;

        /// <summary>
        /// 门幅 (m)
        /// </summary>
        public double ClothWidth { get; set; }

        /// <summary>
        /// 已采集的帧数
        /// </summary>
        public int GetCount { get; set; }

        /// <summary>
        /// 单例
        /// </summary>
        public static Cache GetInstance()
        {
            if (_cache == null)
            {
                lock (_lock)
                {
                    if (_cache == null)
                    {
                        _cache = new Cache();
                    }
                }
            }
            return _cache;
        }
    }
}
