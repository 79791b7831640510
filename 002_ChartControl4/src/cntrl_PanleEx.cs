/*
 * Panel that can mirror its layout right-to-left through extended window styles, and whose
 * painting can be switched off for every instance at once.
 */
using System;
using System.Windows.Forms;

namespace ChartControl4
{
	public class cntrl_PanleEx : System.Windows.Forms.Panel
	{
		 private const int WS_EX_LAYOUTRTL = 0x400000;
		 private const int WS_EX_NOINHERITLAYOUT = 0x100000;
		 private const int WM_PAINT = 0x000F;

		 /// <summary>
		 /// Being static, setting this false suppresses WM_PAINT handling in all panels together.
		 /// </summary>
		 public static bool AllowPaint = true;
		
		  private bool m_Mirrored = false;
		 public bool Mirrored
		 {
		  get
		  {
		   return m_Mirrored;
		  }
		  set
		  {
		   if(!m_Mirrored.Equals(value))
		   {
		    m_Mirrored = value;
		    OnRightToLeftChanged(System.EventArgs.Empty);
		   }
		  }
		 }
        
		 protected override CreateParams CreateParams
		 {
		  get
		  {
		   CreateParams Params = null;
		   Params = base.CreateParams;
		   // Mirroring is skipped in the designer; the second flag keeps child windows from
		   // inheriting the mirrored layout.
		   if(Mirrored && !DesignMode)
		    Params.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
		   return Params;
		  }
		 }
		 protected override void WndProc(ref Message m)
		 {
		  if(m.Msg == WM_PAINT && !AllowPaint)
		  {
		   // Returns without passing the message to the base handler, so the panel does no
		   // painting.
		   m.Result = IntPtr.Zero;
		   return;
		  }
		  base.WndProc (ref m);
		 }

	}
}
