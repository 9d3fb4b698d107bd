/*
 * Provides DoEvents, which processes pending dispatcher work on the current thread before
 * returning. It queues ExitFrame at Background priority and then pushes a nested DispatcherFrame.
 * Work of higher priority, such as input and rendering, runs first. When ExitFrame finally runs,
 * it clears Continue so that PushFrame returns.
 */
using System;
using System.Windows.Threading;
using MIVARA.Spin.Common;

namespace MIVARA.Spin.View.Utils
{
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// DoEvents
        /// </summary>
        public static void DoEvents() {
            try
            {
                // 创建新的DispatcherFrame，并指定退出方法。
                DispatcherFrame nestedFrame =
                    new DispatcherFrame();

                // 申请在后台优先级别的调用，并指定调用退出的frame方法。
                DispatcherOperation dispatcherOperation =
                   Dispatcher.CurrentDispatcher.BeginInvoke(
                       DispatcherPriority.Background,
                       exitFrameCallback, nestedFrame);

                // 在退出之前，调用PushFrame方法运行这个优先级队列的任务。
                Dispatcher.PushFrame(nestedFrame);

                // 如果运行了任何消息，就取消当前位于队列中的任务。
                if (dispatcherOperation.Status !=
                    DispatcherOperationStatus.Completed)
                {
                    // If the frame ended without the queued callback completing, aborting it keeps
                    // the exit callback from staying in the queue.
                    dispatcherOperation.Abort();
                }
            }catch(Exception ex){
                LogisTrac.WriteLog(string.Format("DoEvents:{0}",ex.Message));
            }
        }
     
        /// <summary>
        /// Created once and shared by every DoEvents call.
        /// </summary>
        static DispatcherOperationCallback exitFrameCallback = new
            DispatcherOperationCallback(ExitFrame);
          /// <summary>
        /// ExitFrame  退出方程
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        static Object ExitFrame(Object state)
        {
            try
            {
                DispatcherFrame frame = state as DispatcherFrame;
                // Clearing Continue makes the PushFrame call in DoEvents return after this
                // callback finishes.
                frame.Continue = false;
            }catch(Exception ex){
                LogisTrac.WriteLog(string.Format("ExitFrame:{0}",ex.Message));
            }
            // 返回任意的对象值。
            return null;
        }
    }
}
