/*
 * A PictureBox that answers every non-client hit test with -1 (HTTRANSPARENT), so clicks and mouse
 * moves fall through to whatever lies beneath the picture.
 */
using System;

namespace FenvoVo.CustomControls.EventLessControls
{
    public class EventLessPictureBox : System.Windows.Forms.PictureBox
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
        public EventLessPictureBox()
        {
            TickerToolsBox.ttb.Load_Controls();

        }
    }
}
