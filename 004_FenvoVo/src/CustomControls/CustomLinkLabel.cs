/*
 * A LinkLabel coloured from the theme. The visited colour also serves as the resting link colour,
 * and the active colour shows while the mouse is over the link or it has focus. The font comes
 * from a FontMapper, as in CustomLabel, through the write-only FontMapper and NonResizableFont
 * properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public class CustomLinkLabel : LinkLabel
	{       
		private Container components;
        private FontMapper fontMapper;
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		#region Component Designer generated code	
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();		
		}

        /// <summary>
        /// Turns off the dotted focus rectangle. Focus is shown instead by OnEnter switching to the
        /// active colour.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
		#endregion
        
		/// <summary>
		/// A link label in the theme's link colours.
		/// </summary>
		public CustomLinkLabel()
			: this(Main.CurrentTheme.LinkLabelForeColor, Main.CurrentTheme.LinkLabelForeColorFocus)
		{
		}

		/// <summary>
		/// visitedLinkColor is also used as LinkColor, so a link that has not been visited looks
		/// the same as a visited one.
		/// </summary>
		public CustomLinkLabel(Color visitedLinkColor, Color activeLinkColor)
		{            
            TickerChart_SecurityModule.VMProtected.Begin();
            
            this.InitializeComponent();

			this.fontMapper = Main.CurrentTheme.NormalFont;
			this.BackColor = Main.CurrentTheme.LinkLabelBackColor;
			this.LinkColor = visitedLinkColor;
			this.VisitedLinkColor = visitedLinkColor;
			this.ActiveLinkColor = activeLinkColor;
            
            this.LinkBehavior = LinkBehavior.NeverUnderline;
            // Keeps the active colour's RGB but sets alpha to 50 of 255. For example, opaque red
            // (255,0,0) becomes (50,255,0,0), a faint red.
            this.DisabledLinkColor = Color.FromArgb(50,activeLinkColor);
		}

		private bool nonResizableFont = false;
		public bool NonResizableFont
		{
			set { nonResizableFont = value; }
		}

        public FontMapper FontMapper
        {
            set { fontMapper = value; }
        }

        public override Font Font
        {
			get 
			{
            	// fontMapper is read without a null check. It comes from the theme in the
            	// constructor, so assigning null through FontMapper makes this getter throw.
            	return !this.nonResizableFont ? this.fontMapper.Font : this.fontMapper.NonResizableFont;			
			}

            set
            {
                base.Font = value;
            }
		}

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            LinkColor = ActiveLinkColor;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            LinkColor = VisitedLinkColor;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            LinkColor = VisitedLinkColor;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            LinkColor = ActiveLinkColor;
        }
	}
}
