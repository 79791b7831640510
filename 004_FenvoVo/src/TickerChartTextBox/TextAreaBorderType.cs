/*
 * Three border kinds numbered 0 to 2: None, Single and Shadow.
 */
using System;

namespace FenvoVo.TickerChartTextBox
{
    public enum TextAreaBorderType
    {
        None, Single, Shadow
    }

}
