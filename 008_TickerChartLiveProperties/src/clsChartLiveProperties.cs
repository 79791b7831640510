/*
 * Extends clsChartProperties with per-chart window layout: a toolbar layout string, the
 * visibility, location and size of the chart-values and data-box screens, and the dock side,
 * visibility, location and usage string of the technical-drawings toolbars. Every member is a
 * plain get/set pair over its field, and the constructor supplies the starting values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using ObtaRia;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    [Serializable] public class clsChartLiveProperties : clsChartProperties
    {
        /// <summary>
        /// Opaque text stored and returned unchanged; the constructor starts it as "" rather than
        /// null.
        /// </summary>
        string toolbarsLayout;

        public string ToolbarsLayout
        {
            get { return toolbarsLayout; }
            set { toolbarsLayout = value; }
        }

        bool chartValuesScreenVisible;

        public bool ChartValuesScreenVisible
        {
            get { return chartValuesScreenVisible; }
            set { chartValuesScreenVisible = value; }
        }

        Point chartValuesScreenLocation;

        public Point ChartValuesScreenLocation
        {
            get { return chartValuesScreenLocation; }
            set { chartValuesScreenLocation = value; }
        }

        Size chartValuesScreenSize;

        public Size ChartValuesScreenSize
        {
            get { return chartValuesScreenSize; }
            set { chartValuesScreenSize = value; }
        }

        bool dataBoxScreenVisible;

        public bool DataBoxScreenVisible
        {
            get { return dataBoxScreenVisible; }
            set { dataBoxScreenVisible = value; }
        }

        Point dataBoxScreenLocation;

        public Point DataBoxScreenLocation
        {
            get { return dataBoxScreenLocation; }
            set { dataBoxScreenLocation = value; }
        }

        /// <summary>
        /// Starts as DockStyle.Right from the constructor.
        /// </summary>
        DockStyle technicalDrawingsToolBarDockStyle;

        public DockStyle TechnicalDrawingsToolBarDockStyle
        {
            get { return technicalDrawingsToolBarDockStyle; }
            set { technicalDrawingsToolBarDockStyle = value; }
        }

        Size dataBoxScreenSize;

        public Size DataBoxScreenSize
        {
            get { return dataBoxScreenSize; }
            set { dataBoxScreenSize = value; }
        }


        bool isTechnicalDrawingsToolbarVisible;
        public bool IsTechnicalDrawingsToolbarVisible { get { return isTechnicalDrawingsToolbarVisible; } set { isTechnicalDrawingsToolbarVisible = value; } }

        private Point quickTechnicalDrawingsToolbarLocation;

        
        public Point QuickTechnicalDrawingsToolbarLocation { get { return quickTechnicalDrawingsToolbarLocation; } set { quickTechnicalDrawingsToolbarLocation = value; } }

        private string quickTechnicalDrawingsToolbarUsageString;

        
        /// <summary>
        /// Stored unchanged like ToolbarsLayout; starts as string.Empty.
        /// </summary>
        public string QuickTechnicalDrawingsToolbarUsageString { get { return quickTechnicalDrawingsToolbarUsageString; } set { quickTechnicalDrawingsToolbarUsageString = value; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public clsChartLiveProperties()
        {
            // DataBoxScreenVisible is not assigned here and so starts false, like
            // ChartValuesScreenVisible; new Point() and new Size() give (0,0) and 0x0, the same as
            // the fields' defaults, so those lines only make the starting values explicit.
            this.ToolbarsLayout = "";

            this.ChartValuesScreenVisible = false;
            this.ChartValuesScreenLocation = new Point();
            this.ChartValuesScreenSize = new Size();

            this.TechnicalDrawingsToolBarDockStyle = DockStyle.Right;

            this.DataBoxScreenLocation = new Point();
            this.DataBoxScreenSize = new Size();

            this.IsTechnicalDrawingsToolbarVisible = true;
            this.QuickTechnicalDrawingsToolbarLocation = new Point();
            this.QuickTechnicalDrawingsToolbarUsageString = string.Empty;
        }
    }
}
