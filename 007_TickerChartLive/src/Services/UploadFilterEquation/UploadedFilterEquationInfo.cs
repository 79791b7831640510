using System;


namespace TickerChartLive.Services.UploadFilterEquation
{
    /// <summary>
    /// Describes the uploaded filter equation information
    /// </summary>
    public class UploadedFilterEquationInfo
    {
        #region Properties

        /// <summary>
        /// Used as the dictionary key in UploadFiltersService, so two entries with the same
        /// FilterID cannot both be kept; the later one replaces the earlier.
        /// </summary>
        private string filterID;
        /// <summary>
        /// Gets or sets the filter type.
        /// </summary>
        /// <value>
        /// The filter type.
        /// </value>
        public String FilterID
        {
            get { return filterID; }
            set { filterID = value; }
        }

        private string filterName;
        /// <summary>
        /// Gets or sets the name of the filter.
        /// </summary>
        /// <value>
        /// The name of the filter.
        /// </value>
        public String FilterName
        {
            get { return filterName; }
            set { filterName = value; }
        }

        private string sortingColumn;
        /// <summary>
        /// Gets or sets the sorting column.
        /// </summary>
        /// <value>
        /// The sorting column.
        /// </value>
        public String SortingColumn
        {
            get { return sortingColumn; }
            set { sortingColumn = value; }
        }

        private string filterNote;
        /// <summary>
        /// Gets or sets the filter note.
        /// </summary>
        /// <value>
        /// The filter note.
        /// </value>
        public String FilterNote
        {
            get { return filterNote; }
            set { filterNote = value; }
        }

        #endregion

        #region CTOR
             
        /// <summary>
        /// Initializes a new instance of the <see cref="UploadedFilterEquationInfo" /> class.
        /// </summary>
        public UploadedFilterEquationInfo()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UploadedFilterEquationInfo" /> class.
        /// </summary>
        /// <param name="filterId">The filter type.</param>
        /// <param name="filterName">Name of the filter.</param>
        /// <param name="sortingColumn">The sorting column.</param>
        /// <param name="filterNote">The filter note.</param>
        public UploadedFilterEquationInfo(string filterId, string filterName, string sortingColumn, string filterNote)
        {
            // Every field is a plain copy of its argument with no null or empty check, so callers
            // may build an entry with any member left null.
            FilterID = filterId;
            FilterName = filterName;
            FilterNote = filterNote;
            SortingColumn = sortingColumn;
        }

        #endregion
    }
}
