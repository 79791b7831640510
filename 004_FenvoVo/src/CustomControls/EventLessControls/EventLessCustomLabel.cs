/*
 * A CustomLabel that answers every non-client hit test with -1 (the Win32 HTTRANSPARENT value), so
 * mouse input goes to the window beneath it rather than to the label.
 */
using System;
using System.Windows.Forms;

namespace FenvoVo.CustomControls.EventLessControls
{
    public class EventLessCustomLabel : CustomLabel
    {
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            
            if (m.Msg == 0x0084/*NCHITTEST*/ )
            {
                m.Result = (IntPtr)(-1);
                return;
            }

            base.WndProc(ref m);
        }
        public EventLessCustomLabel()
        {
            TickerToolsBox.ttb.Load_Controls();

        }
    }
}
