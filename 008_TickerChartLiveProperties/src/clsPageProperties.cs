/*
 * Root settings object of a page, written under the XML element name TickerChartLivePage. It holds
 * a page layout string and the list of settings for the screens on the page. SetThemeColors passes
 * theme colors on to each screen whose settings support them.
 */
#region IMPORTS

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TickerChartDocking.Docking;

#endregion

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Properties for Live
    /// </summary>
    [Serializable]
    [XmlRoot("TickerChartLivePage")]
    public class clsPageProperties : clsTabProperties,IThemeProperties
    {
        #region MEMBERS

        private string m_PageLayout;

        private List<clsProperties> m_ScreensProperties;

        #endregion

        #region PROPERTIES

        public string PageLayout
        {
            get { return m_PageLayout; }
            set { m_PageLayout = value; }
        }

        public List<clsProperties> ScreensProperties
        {
            get { return m_ScreensProperties; }
            set { m_ScreensProperties = value; }
        }

        #endregion

        #region METHODS

        public override void SetThemeColors()
        {
            // base.SetThemeColors runs inside the loop, once per screen, and each screen that
            // implements IThemeProperties then applies its own colors; other screens are left
            // unchanged. With an empty list nothing runs, which is the case for the call from the
            // constructor.
            foreach (clsProperties property in this.ScreensProperties )
            {
                base.SetThemeColors();
                if (property is IThemeProperties )
                {
                    ((IThemeProperties)property).SetThemeColors();
                }
            }
        }

        #endregion

        #region CTOR

        public clsPageProperties()
        {
            this.m_PageLayout = "";

            this.m_ScreensProperties = new List<clsProperties>();
            this.SetThemeColors();
        }

        #endregion
    }
}
