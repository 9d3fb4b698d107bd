/*
 * Keeps the current roll's number, flaw count and score in one shared instance and turns recorded
 * flaws into totals. AddFlaw checks the Cache mode flag, updates the totals and then calls
 * EventFlawAdded. Zero resets the totals and the Cache meter count before calling EventZero.
 * SaveGoods writes the totals, cloth kind, Cache meters and width as one CSV line. Both hooks are
 * plain delegate fields, so assigning one replaces the previous handler. Failures in numbering,
 * saving and window calls are logged, not thrown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using MIVARA.Spin.Common;
using MIVARA.Spin.Running;
using MIVARA.Spin.ViewModle.Flaw;

namespace MIVARA.Spin.Commands
{
    /// <summary>
    /// 验布命令：布匹编号、布种、瑕疵计数与计分、清零、保存和窗口操作
    /// </summary>
    public class Controller
    {
        private static Controller _controller = null;
        private static object _lock = new object();

        /// <summary>
        /// 委托：记录了一个瑕疵
        /// </summary>
        public delegate void FlawAdded(MFlawInfo flaw);
        /// <summary>
        /// 事件：记录了一个瑕疵
        /// </summary>
        public FlawAdded EventFlawAdded;

        /// <summary>
        /// 委托：已清零
        /// </summary>
        public delegate void Zeroed();
        /// <summary>
        /// 事件：已清零
        /// </summary>
        public Zeroed EventZero;

        /// <summary>
        /// 布匹编号，开始时为当天日期加 001
        /// </summary>
        public string SnNo { get; private set; } = DateTime.Now.ToString("yyyyMMdd") + "001";

        /// <summary>
        /// 瑕疵数量
        /// </summary>
        public int FlawCount { get; private set; }

        /// <summary>
        /// 当前计分
        /// </summary>
        public int Scores { get; private set; }

        /// <summary>
        /// 布种：0 正常，1 薄，2 厚，3 特殊
        /// </summary>
        private int _clothKind = 0;

        /// <summary>
        /// 单例
        /// </summary>
        public static Controller GetInstance()
        {
            // Double-checked creation: the unlocked test skips the lock once the instance exists,
            // and the test inside the lock stops two threads that both saw null from each building
            // one.
            if (_controller == null)
            {
                lock (_lock)
                {
                    if (_controller == null)
                    {
                        _controller = new Controller();
                    }
                }
            }
            return _controller;
        }

        /// <summary>
        /// 修改布匹编号
        /// </summary>
        public void ChangeSnNo(string snNo)
        {
            SnNo = snNo;
        }

        /// <summary>
        /// 下一卷：后三位数字加一，保持三位，其余不变（AB-009 -> AB-010）
        /// </summary>
        public void NextSnNo()
        {
            try
            {
                // NumberStyles.None accepts only digits, so a tail such as "12A" throws and the
                // catch leaves SnNo as it was; a number shorter than three characters ends in the
                // catch too.
                int number = int.Parse(SnNo.Substring(SnNo.Length - 3), NumberStyles.None);
                // Adds one, wraps 999 to 000 through % 1000 and pads to three digits:
                // "927A-19-009" gives 9, then "010", so "927A-19-010".
                SnNo = SnNo.Substring(0, SnNo.Length - 3) + ((number + 1) % 1000).ToString("D3");
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("NextSnNo:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 增加瑕疵：只在自动验布时计数、计分并通知界面
        /// </summary>
        public void AddFlaw(MFlawInfo flaw)
        {
            // In manual mode the flaw is dropped before any counter changes or handler runs.
            if (!Cache.GetInstance().AutoFlaw)
                return;
            FlawCount++;
            Scores += flaw.Score;
            // Raised after the counters change, so a handler reading FlawCount sees this flaw's
            // number; with no handler set, nothing is called.
            EventFlawAdded?.Invoke(flaw);
        }

        /// <summary>
        /// 修改布种
        /// </summary>
        public void ChangedClothKind(int kind)
        {
            _clothKind = kind;
        }

        /// <summary>
        /// 清零：瑕疵数量、计分和米数归零，再通知界面
        /// </summary>
        public void Zero()
        {
            FlawCount = 0;
            Scores = 0;
            Cache.GetInstance().CMeter = 0;
            EventZero?.Invoke();
        }

        /// <summary>
        /// 保存：在程序目录的 Goods.csv 中追加一行 时间,编号,布种,米数,门幅,瑕疵数量,计分
        /// </summary>
        public void SaveGoods()
        {
            try
            {
                Cache cache = Cache.GetInstance();
                // Invariant culture keeps a decimal point in the meter and width values, since a
                // comma separator would split them into extra columns; 10.5 and 2.2 stay "10.5"
                // and "2.2".
                string line = string.Join(",", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SnNo, _clothKind,
                    cache.CMeter.ToString(CultureInfo.InvariantCulture), cache.ClothWidth.ToString(CultureInfo.InvariantCulture), FlawCount, Scores);
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Goods.csv"), line + Environment.NewLine);
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("SaveGoods:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 最小化主窗口
        /// </summary>
        public void MinWindows()
        {
            try
            {
                Application.Current.MainWindow.WindowState = WindowState.Minimized;
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("MinWindows:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        public void Exit()
        {
            try
            {
                Application.Current.Shutdown();
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("Exit:{0}", ex.Message));
            }
        }
    }
}
