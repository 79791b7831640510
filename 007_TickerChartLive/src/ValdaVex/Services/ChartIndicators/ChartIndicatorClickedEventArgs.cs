using System;

namespace TickerChartLive.Services.ChartIndicators
{
    /// <summary>
    /// انتشار دهنده رویداد‌های کلیک اندیکاتور های نمودار 
    /// </summary>
    public class ChartIndicatorClickedEventArgs : EventArgs
    {
        private ChartIndicatorInfo _IndicatorInfo;
        private ChartIndicatorTagInfo _IndicatorTagInfo;

        #region Public Properties

        /// <summary>
        /// Both properties are settable, so handlers may replace the values after construction.
        /// </summary>
        public ChartIndicatorInfo IndicatorInfo
        {
            get { return _IndicatorInfo; }
            set { _IndicatorInfo = value; }
        }

        public ChartIndicatorTagInfo IndicatorTagInfo
        {
            get { return _IndicatorTagInfo; }
            set { _IndicatorTagInfo = value; }
        }

        #endregion Public Properties

        #region Ctors

        /// <summary>
        /// Creates the arguments without a tag; IndicatorTagInfo is left null.
        /// </summary>
        public ChartIndicatorClickedEventArgs(ChartIndicatorInfo indicatorInfo)
            : this(indicatorInfo, null)
        {
        }

        public ChartIndicatorClickedEventArgs(ChartIndicatorInfo indicatorInfo,
            ChartIndicatorTagInfo indicatorTagInfo)
        {
            IndicatorInfo = indicatorInfo;
            IndicatorTagInfo = indicatorTagInfo;
        }

        #endregion Ctors
    }
    /// <summary>
    /// اطلاعات اندیکاتور نمودار
    /// </summary>
    public class ChartIndicatorInfo
    {
        #region Private Variables
        /// <summary>
        /// نام اندیکاتور
        /// </summary>
        string _Name;
        /// <summary>
        /// نام اندیکاتور به همراه پارامتر‌ها
        /// </summary>
        string _NameWithParam;
        /// <summary>
        /// مجموعه پارامترهای اندیکاتور
        /// </summary>
        System.Collections.Generic.List<ChartIndicatorTagInfo> _LstTags;
        #endregion

        #region Public Properties

        /// <summary>
        /// نام اندیکاتور
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// نام اندیکاتور به همراه پارامتر‌ها
        /// </summary>
        public string NameWithParam
        {
            get { return _NameWithParam; }
            set { _NameWithParam = value; }
        }

        /// <summary>
        /// مجموعه پارامترهای اندیکاتور
        /// </summary>
        public System.Collections.Generic.List<ChartIndicatorTagInfo> LstTags
        {
            get { return _LstTags; }
            set { _LstTags = value; }
        }

        #endregion

        #region Ctors

        /// <summary>
        /// سازنده مدل اطلاعات اندیکاتور
        /// </summary>
        /// <param name="name">نام</param>
        /// <param name="nameWithParam">اندیکاتور به همراه پارامترها</param>
        /// <param name="lstTags">پارامترها</param>
        public ChartIndicatorInfo(string name, string nameWithParam, System.Collections.Generic.List<ChartIndicatorTagInfo> lstTags)
        {
            // The list is stored as given, so later changes to the caller's list show through
            // LstTags. A null list is also kept as null.
            Name = name;
            NameWithParam = nameWithParam;
            LstTags = lstTags;
        }

        /// <summary>
        /// An indicator with no parameter tags.
        /// </summary>
        public ChartIndicatorInfo(string name, string nameWithParam)
            : this(name, nameWithParam, new System.Collections.Generic.List<ChartIndicatorTagInfo>())
        {
        }

        #endregion
    }
    /// <summary>
    ///  اطلاعات پارامتر‌های اندیکاتور نمودار
    /// </summary>
    public class ChartIndicatorTagInfo
    {
        #region Private Variables
        /// <summary>
        /// متن برچسب
        /// </summary>
        string _Text;

        /// <summary>
        /// متن برچسب به همراه مقدار در صورت وجود
        /// </summary>
        string _NameWithParam;
        #endregion

        #region Public Properties
        /// <summary>
        /// متن برچسب
        /// </summary>
        public string Text
        {
            // This class has no explicit constructor, so both strings start out null until set.
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// متن برچسب به همراه مقدار در صورت وجود
        /// </summary>
        public string NameWithParam
        {
            get { return _NameWithParam; }
            set { _NameWithParam = value; }
        }
        #endregion
    }
}
