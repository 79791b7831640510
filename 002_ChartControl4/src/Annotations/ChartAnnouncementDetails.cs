/*
 * Holds an announcement's identifier and title as two string properties set by the constructor;
 * neither value is checked, so nulls are stored as given.
 */
namespace ChartControl4.Annotations
{
    public class ChartAnnouncementDetails
    {
        private string m_ID;
        private string m_Title;
        public string ID
        {
            get { return this.m_ID; }
            set { this.m_ID = value; }
        }
        public string Title
        {
            get { return this.m_Title; }
            set { this.m_Title = value; }
        }

        public ChartAnnouncementDetails(string id, string title)
        {
            this.ID = id;
            this.Title = title;
        }
    }
}
