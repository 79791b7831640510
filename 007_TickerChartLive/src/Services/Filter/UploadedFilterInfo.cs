/*
 * Holds the ID, name, sorting column and upload date of an uploaded filter, all as strings set by
 * the one constructor.
 */
namespace TickerChartLive.Services.Filter
{
    public class UploadedFilterInfo
    {
        private string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string sortingColumn;
        public string SortingColumn
        {
            get { return sortingColumn; }
            set { sortingColumn = value; }
        }

        /// <summary>
        /// Kept as text; nothing here parses or checks the date.
        /// </summary>
        private string uploadDate;
        public string UploadDate
        {
            get { return uploadDate; }
            set { uploadDate = value; }
        }

        public UploadedFilterInfo(string id, string name, string sortingColumn, string uploadDate)
        {
            ID = id;
            Name = name;
            SortingColumn = sortingColumn;
            UploadDate = uploadDate;
        }
    }
}
