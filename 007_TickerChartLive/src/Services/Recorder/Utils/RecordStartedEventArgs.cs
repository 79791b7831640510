/*
 * Event data naming the control a recording started on; the shared Empty instance, built once by
 * the static constructor, holds a null Content.
 */
using System;
using System.Windows.Forms;

namespace TickerChartLive.Services.Recorder.Utils
{
	public class RecordStartedEventArgs : EventArgs
	{
		public static RecordStartedEventArgs Empty;

		private System.Windows.Forms.Control _content;

		public System.Windows.Forms.Control Content
		{
			get
			{
				return _content;
			}
			set
			{
				_content = value;
			}
		}

		public RecordStartedEventArgs(System.Windows.Forms.Control content)
		{
			Content = content;
		}

		static RecordStartedEventArgs()
		{
			Empty = new RecordStartedEventArgs(null);
		}
	}
}
