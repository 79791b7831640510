/*
 * Paints a label's text itself. Right-to-left text is anchored at the top-right corner of the
 * client area and other text at its top-left corner, and any painting error is written to the
 * server log instead of being raised.
 */
namespace FenvoVo.CustomControls
{
    #region namespaces used

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using Common;
    using Common.ServerLogger;

    #endregion //namespaces used

   public class CustomTreeNodeLabel:CustomLabel
    {
		private System.ComponentModel.Container components = null;

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(this.ForeColor))
				{
					if (this.RightToLeft == RightToLeft.Yes)
					{
						// Text ending in a carriage return is aligned Far without the
						// right-to-left flag. Other text uses Near alignment with
						// DirectionRightToLeft. Both are drawn from the right edge of the client
						// area.
						if (this.Text.EndsWith("\r"))
						{
							System.Drawing.StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip, 
																							  StringAlignment.Far, StringAlignment.Near);
							e.Graphics.DrawString(this.Text, this.Font, sb , this.ClientRectangle.X + this.ClientRectangle.Width, this.ClientRectangle.Y, sf);
						}
						else
						{
							System.Drawing.StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip, 
																							StringAlignment.Near, StringAlignment.Near,
																							StringFormatFlags.DirectionRightToLeft);
							e.Graphics.DrawString(this.Text, this.Font, sb , this.ClientRectangle.X + this.ClientRectangle.Width, this.ClientRectangle.Y, sf);

						}
					
					}
					else
					{
						 // No StringFormat is passed, so the default left-to-right layout starts
						 // at the top-left corner.
						 e.Graphics.DrawString(this.Text, this.Font, sb, this.ClientRectangle.X, this.ClientRectangle.Y);
					}
				}
			
			}
			catch(Exception ex)
			{
				// Exceptions during painting are logged and swallowed, so they never propagate out
				// of OnPaint.
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Disposes the designer components container, if one exists, before the base control; the
		/// finally block runs base.Dispose even if that throws.
		/// </summary>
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
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
