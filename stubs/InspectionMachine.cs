// Stand-in for the inspection machine: its meter encoder, its three cameras and their flaw
// detector can't be had here. It advances the cloth on a 100 ms timer and makes up a flaw,
// drawn as a dark spot on three grey camera images, every 3 m. It is not the real hardware.
using System;
using System.Windows.Threading;
using MIVARA.Spin.Commands;
using MIVARA.Spin.ViewModle.Flaw;
using OpenCvSharp;

namespace MIVARA.Spin.Running
{
    /// <summary>
    /// 验布机的替身：计米、三个相机与瑕疵检测
    /// </summary>
    public class InspectionMachine
    {
        private static InspectionMachine _machine = null;
        private static object _lock = new object();
        private static readonly string[] FlawNames = { "破洞", "油污", "断经", "断纬", "结头" };

        private DispatcherTimer _timer = null;
        private Random _random = new Random();
        /// <summary>
        /// 上一个瑕疵之后走过的米数
        /// </summary>
        private double _sinceFlaw = 0;

        /// <summary>
        /// 单例
        /// </summary>
        public static InspectionMachine GetInstance()
        {
            if (_machine == null)
            {
                lock (_lock)
                {
                    if (_machine == null)
                    {
                        _machine = new InspectionMachine();
                    }
                }
            }
            return _machine;
        }

        /// <summary>
        /// 开始运行（只启动一次）
        /// </summary>
        public void Start()
        {
            if (_timer != null)
                return;
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
            _timer.Tick += OnTick;
            _timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            Cache cache = Cache.GetInstance();
            cache.Speed = 20;
            cache.ClothWidth = 2.2;
            double step = cache.Speed / 600;
            cache.CMeter += step;
            cache.GetCount++;
            _sinceFlaw += step;
            if (_sinceFlaw < 3)
                return;
            _sinceFlaw -= 3;
            Controller.GetInstance().AddFlaw(MakeFlaw(cache));
        }

        private MFlawInfo MakeFlaw(Cache cache)
        {
            double size = _random.Next(5, 251);
            double centerX = _random.NextDouble() * cache.ClothWidth;
            Mat[] mats = new Mat[3];
            for (int i = 0; i < mats.Length; i++)
            {
                mats[i] = new Mat(160, 320, MatType.CV_8UC3, new Scalar(128, 128, 128));
                Cv2.Circle(mats[i], new Point(centerX / cache.ClothWidth * 320, 80), Math.Max(3, (int)(size / 5)), new Scalar(30, 30, 30), -1);
            }
            return new MFlawInfo
            {
                Mats = mats,
                FlawName = FlawNames[_random.Next(FlawNames.Length)],
                FlawSize = size,
                CenterX = centerX,
                CenterY = cache.CMeter,
                Score = size <= 75 ? 1 : size <= 150 ? 2 : size <= 230 ? 3 : 4,
            };
        }
    }
}
