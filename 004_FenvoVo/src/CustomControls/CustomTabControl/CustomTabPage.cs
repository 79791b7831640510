/*
 * Hosts the content of one tab as a panel and owns the header object that describes and draws its
 * tab title. Each title property passes straight through to that header, so the page keeps no copy
 * of its own. The selection flag also drives the panel's visibility, and assigning the title text
 * or font raises TitleChanged. The header is painted only when a caller hands a Graphics to
 * DrawTitle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomTabControl;
using ObtaRia;

namespace FenvoVo.CustomControls.CustomTabControl
{
    /// <summary>
    /// Single flexible page inside the Custom Tab Window control.
    /// </summary>
    public class CustomTabPage : Panel
    {
        #region Events

        /// <summary>
        /// Raised after TitleText or TitleFont is assigned, even when the new value equals the old
        /// one; the colour, rectangle and indicator setters do not raise it.
        /// </summary>
        public event EventHandler TitleChanged;

        #endregion

        #region Fields

        private CustomTabPageTitle Title;

        #endregion

        #region Properties

        public bool IsSelected
        {
            get { return Title.IsSelected; }
            set
            {
                Title.IsSelected = value;
                
                // Reads the flag back from the header, so the panel is shown exactly while its
                // header counts as selected.
                Visible = Title.IsSelected;
            }
        }

        public string TitleText
        {
            get { return Title.TitleText; }
            set
            {
                Title.TitleText = value;
                if (TitleChanged != null)
                    TitleChanged(this, EventArgs.Empty);
            }
        }

        public Font TitleFont
        {
            get { return Title.TitleFont; }
            set
            {
                Title.TitleFont = value;
                if (TitleChanged != null)
                    TitleChanged(this, EventArgs.Empty);
            }
        }

        public Color TitleForeColor
        {
            get { return Title.TitleForeColor; }
            set { Title.TitleForeColor = value; }
        }

        public Color TitleSelectedForeColor
        {
            get { return Title.TitleSelectedForeColor; }
            set { Title.TitleSelectedForeColor = value; }
        }

        public Rectangle TitleRectangle
        {
            get { return Title.TitleRectangle; }
            set { Title.TitleRectangle = value; }
        }

        public Color SelectedIndicatorColor
        {
            get { return Title.SelectedIndicatorColor; }
            set {  Title.SelectedIndicatorColor= value; }

        }

        public int SelectedIndicatorHeight
        {
            get { return Title.SelectedIndicatorHeight; }
            set { Title.SelectedIndicatorHeight = value; }
        }

        #endregion

        #region Constructors

        public CustomTabPage()
        {
            Title = new CustomTabPageTitle();
            // Pages start hidden, which matches the header's selection flag being false until it
            // is set.
            Visible = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The header paints itself within TitleRectangle, so that rectangle must be set before
        /// drawing.
        /// </summary>
        public void DrawTitle(Graphics g)
        {
            Title.Draw(g);
        }

        #endregion
    }
}
