using System;

namespace FenvoVo.TickerChartTextBox
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(Range changedRange)
        {
            ChangedRange = changedRange;
        }

        /// <summary>
        /// The part of the text that was changed.
        /// </summary>
        public Range ChangedRange { get; set; }
    }

    public class TextChangingEventArgs : EventArgs
    {
        /// <summary>
        /// The text about to be inserted; a handler may change it.
        /// </summary>
        public string InsertingText { get; set; }

        /// <summary>
        /// Set to true to drop the change.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
