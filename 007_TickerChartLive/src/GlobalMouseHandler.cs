/*
 * Message filter that asks the tooltip service to close any tooltip not containing the mouse on
 * each 0x201 message, and holds back each 0x112 message whose WParam is 0xF060. When a message
 * matching neither check arrives, a single held message is re-sent to its window through
 * SendMessage, while two or more held messages close the main form instead. The held list is
 * cleared either way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class GlobalMouseHandler : IMessageFilter
{
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

    private List<Message> _system_buttons_messages;

    public bool PreFilterMessage(ref Message m)
    {
        if (m.Msg == 0x201)
        {
            FenvoVo.ToolTips.ToolTipService.Instance.CloseToolTipIfDoesNotContainTheMouse();
            return false;
        }
        if (m.Msg == 0x112 && (int)m.WParam == 0xF060)
        {
            _system_buttons_messages.Add(m);
            // Returning true keeps the message from its window until it is replayed below.
            return true;
        }
        else
        {
            if (0 < _system_buttons_messages.Count)
            {
                if (1 == _system_buttons_messages.Count)
                {
                    Message msg = _system_buttons_messages[0];
                    SendMessage(msg.HWnd, msg.Msg, msg.WParam, msg.LParam);
                }
                else
                {
                    TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Close();
                }
                _system_buttons_messages.Clear();
            }
            return false;
        }
    }

    public GlobalMouseHandler()
    {
        _system_buttons_messages = new List<Message>();
    }
}
