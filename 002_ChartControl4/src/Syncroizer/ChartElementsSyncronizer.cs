/*
 * Coordinates which one of several ISyncronizable chart elements is shown, through one shared
 * instance. Callers either show an element at once or schedule it. A Windows Forms timer counts
 * ticks, calls PostShow on the pending element once its target tick is reached, and records it as
 * the current element. Scheduling compares Priority values, so a pending or shown element with a
 * lower value blocks requests from higher values. The pending element, its parent control, its
 * target tick and the current element are shared state, guarded by mSync in most methods.
 */
using System;
using System.Windows.Forms;

namespace ChartControl4.Syncroizer
{
    public class ChartElementsSyncronizer
    {
        /// <summary>
        /// Created on first access to Instance; the constructor is private, so this is the only
        /// instance.
        /// </summary>
        private static ChartElementsSyncronizer mInstance = null;
        public static ChartElementsSyncronizer Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new ChartElementsSyncronizer();
                return mInstance;
            }
        }

        private Object mSync = null;
        private Timer mTimer = null;

        /// <summary>
        /// Element last shown by a tick or by ScheduleToShow; incoming requests are compared
        /// against it by reference.
        /// </summary>
        private ISyncronizable mCurrentItem = null;
        /// <summary>
        /// Element waiting for the tick counter to reach mNewItemTick; null when nothing is
        /// pending.
        /// </summary>
        private ISyncronizable mNewItem = null;
        private long mNewItemTick = 0;
        private long mCurrTimerTick = 0;


        /// <summary>
        /// Parent passed to PostShow when the pending element is shown from a tick.
        /// </summary>
        private Control mControl = null;

        private ChartElementsSyncronizer()
        {
            mNewItemTick = 0;
            mCurrTimerTick = 0;

            mSync = new object();
            InitTimer();
        }

        private void InitTimer()
        {
            if (mTimer == null)
            {
                mTimer = new Timer();
                mTimer.Tick += new EventHandler(Timer_Tick);
                mTimer.Enabled = true;
                // At 200 ms, one tick of delay in ScheduleToShow or Show is about a fifth of a
                // second.
                mTimer.Interval = 200; // default value 
                mTimer.Start();
            }
        }

        /// <summary>
        /// Restarts the countdown to the next tick without changing the tick counter.
        /// </summary>
        public void ResetTimer()
        {
            mTimer.Stop();
            mTimer.Start();
        }

        /// <summary>
        /// Example: with mCurrTimerTick at 10 and waitTicks 3, mNewItemTick is 13, so ticks 11 and
        /// 12 return early and tick 13 shows the element. With nothing pending, a tick only clears
        /// the target.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            lock (mSync)
            {
                mCurrTimerTick++;
                if (mCurrTimerTick < mNewItemTick)
                    return;

                if (mNewItem != null)
                {
                    mNewItem.PostShow(mControl);
                    mCurrentItem = mNewItem;
                }
                mNewItem = null;
                mNewItemTick = 0;
            }
        }

        public void ScheduleToShow(ISyncronizable syncronizable, Control parent = null, int waitTicks = 0)
        {
            lock (mSync)
            {
                // A lower Priority value wins: with a pending or current element at 1, a request
                // at 2 is ignored.
                if (mNewItem != null && mNewItem.Priority < syncronizable.Priority)
                    return;
                if (mCurrentItem != null && mCurrentItem.Priority < syncronizable.Priority)
                    return;

                // Showing the same element again refreshes it in place and drops anything pending,
                // instead of hiding it.
                if (mCurrentItem != null && mCurrentItem != syncronizable)
                    mCurrentItem.PostHide();
                else if (mCurrentItem == syncronizable)
                {
                    mCurrentItem.PostShow(parent);
                    mNewItem = null;
                    mNewItemTick = 0;
                    return;
                }

                mNewItem = syncronizable;
                mControl = parent;
                mNewItemTick = mCurrTimerTick + waitTicks;
            }
        }

        /// <summary>
        /// Unlike ScheduleToShow, there is no priority check and the current element is not hidden
        /// first.
        /// </summary>
        public void Show(ISyncronizable syncronizable, Control parent, int waitTicks = 0)
        {
            lock (mSync)
            {
                if (mCurrentItem == syncronizable)
                {
                    mCurrentItem.PostShow(parent);
                    mNewItemTick = 0;
                    return;
                }

                mNewItem = syncronizable;
                mControl = parent;
                mNewItemTick = mCurrTimerTick + waitTicks;
            }
        }

        /// <summary>
        /// Shows at once under the lock, bypassing the timer and dropping any pending element.
        /// </summary>
        public void PostShow(ISyncronizable syncronizable, Control parent)
        {
            lock (mSync)
            {
                if (mNewItem != null)
                {
                    mNewItem = null;
                }

                if (mCurrentItem != null)
                {
                    mCurrentItem.PostHide();
                }

                syncronizable.PostShow(parent);
            }
        }
      
        // hides immediately
        // if show was scheduled with time for actual show 
        // this will stop "show countering"

        public void Hide(ISyncronizable syncronizable)
        {
            syncronizable.PostHide();
            if (mNewItem != null && syncronizable == mNewItem)
            {
                mNewItem = null;
                mNewItemTick = 0;
            }
        }

        
        /// <summary>
        /// Hides the current element and drops any pending one; the pending target tick is left as
        /// it is.
        /// </summary>
        public void HideCurrentShown()
        {
            if (mCurrentItem != null)
                mCurrentItem.PostHide();
            mNewItem = null;
        }

        public void ScheduleToHide(ISyncronizable syncronizable)
        {
            lock (mSync)
            {
                // A pending element was never shown, so it is only dropped, without PostHide.
                if (mNewItem != null && syncronizable == mNewItem)
                {
                    mNewItem = null;
                    return;
                }
                syncronizable.PostHide();
                if (syncronizable == mCurrentItem)
                    mCurrentItem = null;
            }
        }
    }
}
