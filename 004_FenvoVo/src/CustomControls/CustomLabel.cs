/*
 * A Label that takes its font and text colours from the current theme. The Font getter returns a
 * font set through SetFont if there is one, and otherwise the FontMapper's normal or non-resizable
 * font, depending on NonResizableFont. The visible colour follows MarkAsDisabled. Setting either
 * colour property re-applies the current disabled state, so the change shows at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public class CustomLabel : Label 
	{
		private Container components;
        private bool enabled; //FOR DESIGNER ONLY, DO NOT USE.
        
        private bool nonResizableFont = false;
        private FontMapper fontMapper;

        private Font font = null;
		private Color labelForeColor;
		private Color labelDisabledForeColor;
		
		private bool shouldMarkBeingDisabled = false;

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
		#endregion

		/// <summary>
		/// Declared with new, so this hides Control.Enabled only for code typed as CustomLabel.
		/// Code holding a Control or Label reference still reaches the base property.
		/// </summary>
		public new bool Enabled
		{
			get { return enabled; }
			private set { enabled = value; /*FOR DESIGNER ONLY, DO NOT USE.*/ }
		}

        
		public CustomLabel()
		{
            TickerChart_SecurityModule.VMProtected.Begin();
			
            this.NonResizableFont = false;
            
            this.InitializeComponent();

			// FontMapper must be assigned here, because the Font getter dereferences it whenever
			// no SetFont font exists.
			this.FontMapper = Main.CurrentTheme.NormalFont;

			this.BackColor = Main.CurrentTheme.LabelBackColor;
			this.LabelForeColor = Main.CurrentTheme.LabelForeColor;

			this.LabelDisabledForeColor = Main.CurrentTheme.LabelForeDisabledColor;
		}

		public bool NonResizableFont
		{
			private get { return nonResizableFont; }
			set { nonResizableFont = value; }
		}

		public FontMapper FontMapper
		{
			get { return fontMapper; }
			set { fontMapper = value; }
		}

		/// <summary>
		/// Passing null makes the Font getter fall back to the FontMapper font again.
		/// </summary>
		public void SetFont(Font font)
		{
			this.font = font;
		}

        public override Font Font
        {
			get 
			{
				Font returnFont = font;

				if(returnFont == null)
				{
					returnFont = !this.NonResizableFont ? this.FontMapper.Font : this.FontMapper.NonResizableFont;			
				}
				
				return returnFont;
			}

            set
            {
                // Stores the value in Label's own font, but the getter above never reads it back.
                // The font actually returned stays the SetFont one or the FontMapper one.
                base.Font = value;
            }
        }

		public Color LabelForeColor
		{
			get { return labelForeColor; }
			set
			{
				labelForeColor = value; 
				// Assigning MarkAsDisabled to itself re-runs its setter. For example, while the
				// label is not disabled, setting LabelForeColor to red makes ForeColor red
				// immediately.
				MarkAsDisabled = MarkAsDisabled;
			}
		}

		public Color LabelDisabledForeColor
		{
			get { return labelDisabledForeColor; }
			set
			{
				labelDisabledForeColor = value;
				MarkAsDisabled = MarkAsDisabled;							
			}
		}

		new public Color ForeColor
		{
			get 
			{										
				return base.ForeColor;			
			}

			private set
			{
				base.ForeColor = value;
			}
		}

		public bool MarkAsDisabled
		{
			get { return shouldMarkBeingDisabled; }
			set
			{
				shouldMarkBeingDisabled = value;

				if(value)
				{
					ForeColor = LabelDisabledForeColor;
				}
				else
				{
					ForeColor = LabelForeColor;
				}
			}
		}
	}
}
