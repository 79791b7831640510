/*
 * Runs delegates on the thread that owns a given Control through Control.Invoke, and can hold
 * tasks that arrive before the control's handle exists so that they run later. ExecuteTask invokes
 * at once when the handle exists. Otherwise, when ensureTasksExecution is set, ScheduleTask queues
 * the delegate and starts RunScheduler asynchronously through MethodInvoker.BeginInvoke.
 * RunScheduler retries queued tasks every 50 ms for up to two minutes, until the queue empties,
 * the control is disposed or Dispose is called. m_onUiThreadProcessing is cleared when a loop
 * starts and set again when it ends normally, which decides whether ScheduleTask starts a new
 * loop.
 */
using Common;
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace Common
{
    public class UiInvokerUtils : IDisposable
    {
        #region private fields

        /// <summary>
        /// Its IsHandleCreated and IsDisposed states decide whether a task runs now, waits in the
        /// queue or is refused.
        /// </summary>
        private Control m_uiThreadHandler;
        /// <summary>
        /// When false, tasks that arrive before the handle exists are refused, not queued.
        /// </summary>
        private bool m_ensureTasksExecution;
        private SyncQueue<System.Delegate> m_tasksToExecute;
        private bool m_onUiThreadProcessing;
        /// <summary>
        /// Replaced each time ScheduleTask starts a new scheduler run.
        /// </summary>
        private MethodInvoker m_invokerOnUiThread;
        /// <summary>
        /// Set by Dispose and checked by ExecuteTask and the scheduler loop.
        /// </summary>
        private bool m_disposing;

        #endregion

        #region constructor

        /// <summary>
        /// A null control is rejected with NoNullAllowedException before the queue is created.
        /// </summary>
        public UiInvokerUtils(Control uiThreadHandler, bool ensureTasksExecution)
        {
            m_onUiThreadProcessing = true;
            m_uiThreadHandler = uiThreadHandler;
            m_ensureTasksExecution = ensureTasksExecution;
            if (null == m_uiThreadHandler)
            {
                throw new NoNullAllowedException(l.ap.tE1kD1vbB(-370388556 ^
                                                                -370387070));
            }

            m_tasksToExecute = new SyncQueue<Delegate>(20);
        }

        /// <summary>
        /// Finalizer calls Dispose, which only raises m_disposing.
        /// </summary>
        ~UiInvokerUtils()
        {
            Dispose();
        }

        #endregion

        #region private functions

        private void RunScheduler()
        {
            m_onUiThreadProcessing = false;
            long tickCount = Environment.TickCount;
            while (m_tasksToExecute.Count > 0 && !m_disposing)
            {
                System.Delegate taskToExecute = m_tasksToExecute.Dequeue();
                // A task goes back to the tail when the handle is still missing or ExecuteTask
                // refuses it, so the loop keeps cycling over pending tasks. The short-circuit
                // keeps ExecuteTask from being called while the handle is missing, which would
                // otherwise queue the task a second time.
                if (!m_uiThreadHandler.IsHandleCreated || !ExecuteTask(taskToExecute))
                {
                    m_tasksToExecute.Enqueue(taskToExecute);
                }
                Thread.Sleep(50);
                // Stops after 120000 ms measured with Environment.TickCount. Remaining tasks stay
                // queued until a later ScheduleTask starts a new loop.
                if (Math.Abs(tickCount - Environment.TickCount) >= (long)120000)
                {
                    break;
                }

                // Returning here leaves m_onUiThreadProcessing false, so ScheduleTask starts no
                // further loop.
                if (m_uiThreadHandler.IsDisposed)
                {
                    return;
                }
            }

            m_onUiThreadProcessing = true;
        }

        /// <summary>
        /// Queues the task, and starts RunScheduler asynchronously only when no loop is marked as
        /// running; otherwise the running loop picks the task up.
        /// </summary>
        private void ScheduleTask(System.Delegate task)
        {
            m_tasksToExecute.Enqueue(task);
            if (m_onUiThreadProcessing)
            {
                m_invokerOnUiThread = new MethodInvoker(RunScheduler);
                m_invokerOnUiThread.BeginInvoke(null, null);
            }
        }

        #endregion

        #region public functions

        /// <summary>
        /// Runs task synchronously on the control's thread through Control.Invoke, blocking the
        /// caller until it finishes, and returns true only in that case. Returns false when
        /// disposing, when the control is disposed, or when its handle is missing. A missing handle
        /// first queues the task if m_ensureTasksExecution is set.
        /// </summary>
        public bool ExecuteTask(System.Delegate task)
        {
            if (m_disposing)
            {
                return false;
            }

            if (m_uiThreadHandler.IsDisposed)
            {
                return false;
            }

            if (!m_uiThreadHandler.IsHandleCreated)
            {
                if (m_ensureTasksExecution)
                {
                    ScheduleTask(task);
                }

                // Returns false even when the task was queued.
                return false;
            }

            m_uiThreadHandler.Invoke(task);
            return true;
        }

        #endregion

        #region interface IDisposable functions

        /// <summary>
        /// Only raises m_disposing: nothing is released, queued tasks stay in the queue, and a
        /// running scheduler loop exits at its next check.
        /// </summary>
        public void Dispose()
        {
            m_disposing = true;
        }

        #endregion
    }
}
