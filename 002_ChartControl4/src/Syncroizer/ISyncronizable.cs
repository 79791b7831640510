using System.Windows.Forms;

namespace ChartControl4.Syncroizer
{
    /// <summary>
    /// Implemented by views that are shown, hidden and redrawn together with their parent control.
    /// </summary>
    public interface ISyncronizable
    {
        void PostShow(Control parent);
        void PostHide();
        void ReShow();
        void OnSchedule();
        void ReInvalidate();

        /// <summary>
        /// Sync Z order from highest to lowest. 
        /// </summary>
        int Priority { get; }
    }
}
