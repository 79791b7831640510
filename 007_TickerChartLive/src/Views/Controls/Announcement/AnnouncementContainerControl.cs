/*
 * Shows a vertical, scrollable list of announcement preview cards in a panel that fills the
 * control, along with an info warning for the empty case, a pagination bar and a link that opens
 * the announcements center. FillAnnouncements rebuilds the cards from a dictionary in sorted
 * order. UpdateControlsLocation then stacks them top to bottom at the panel width minus any
 * scrollbar. The Layout handler repeats that stacking on resize and keeps the scroll position in
 * proportion. The warning, bar and link are built once in InitDesigner and reused on every refill,
 * while the cards are disposed each time, and every card's context-menu event is passed on through
 * AnnouncementContextMenuOnOpeningRequested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.AnnouncementsCenter;
using FenvoVo.ToolTips;
using TickerChartLive_Properties;


namespace TickerChartLive.Views.Controls.Announcement
{
	public class AnnouncementContainerControl : UserControl
	{
		private bool _ShowMoreAnnouncementsOption;

		private bool _ShowPaginationBar;

		private bool _AutoAdjustHeight;

		private CustomPanel pnlAnnouncements;

		private WarningMessageControl ctrlWarningMessage;

		/// <summary>
		/// Public, and its SelectedPage decides in FillAnnouncements whether this bar or the "more"
		/// link ends up visible.
		/// </summary>
		public PaginationBarControl ctrlPaginationBar;

		private CustomLinkLabel lblMoreAnnouncements;

		private IContainer components;

		/// <summary>
		/// Signature shared by the event raised by both card types and this container's own
		/// forwarding event.
		/// </summary>
		public delegate void AnnouncementContextMenuOnOpening(Control control, AnnouncementInfo announcementInfo, Point location);

		/// <summary>
		/// Read only at the end of FillAnnouncements, so a change shows on the next fill.
		/// </summary>
		public bool ShowMoreAnnouncementsOption
		{
			get
			{
				return _ShowMoreAnnouncementsOption;
			}
			set
			{
				_ShowMoreAnnouncementsOption = value;
			}
		}

		public bool ShowPaginationBar
		{
			get
			{
				return _ShowPaginationBar;
			}
			set
			{
				_ShowPaginationBar = value;
			}
		}

		/// <summary>
		/// When true, each fill resizes the control to the stacked cards plus the link's height, so
		/// the panel needs no scrolling.
		/// </summary>
		public bool AutoAdjustHeight
		{
			get
			{
				return _AutoAdjustHeight;
			}
			set
			{
				_AutoAdjustHeight = value;
			}
		}

		public event AnnouncementContextMenuOnOpening AnnouncementContextMenuOnOpeningRequested;

		/// <summary>
		/// InitializeComponent must run first because it creates the components container and
		/// subscribes the Layout handler; the direction is set last because it needs the panel
		/// built by InitDesigner.
		/// </summary>
		public AnnouncementContainerControl()
		{
			InitializeComponent();
			InitDesigner();
			SetControlsDirection();
		}

		/// <summary>
		/// Only the panel is added to the control itself. The warning starts inside it, so the
		/// empty state shows before the first fill, and the bar and link stay off the panel until
		/// FillAnnouncements adds them.
		/// </summary>
		private void InitDesigner()
		{
			pnlAnnouncements = new CustomPanel();
			pnlAnnouncements.Dock = DockStyle.Fill;
			pnlAnnouncements.BackColor = Color.Transparent;
			ctrlWarningMessage = new WarningMessageControl(WarningMessageType.Info);
			ctrlWarningMessage.Dock = DockStyle.Fill;
			ctrlWarningMessage.Message = TcTextTranslation.ArabizingFormText(" - تنبيه", 16);
			pnlAnnouncements.Controls.Add(ctrlWarningMessage);
			ctrlPaginationBar = new PaginationBarControl(7, TcTextTranslation.ArabizingFormText(" - صفحة", 1), "", false);
			ctrlPaginationBar.Dock = DockStyle.Bottom;
			ctrlPaginationBar.Visible = false;
			ctrlPaginationBar.Width = Width;
			lblMoreAnnouncements = new CustomLinkLabel();
			lblMoreAnnouncements.Text = TcTextTranslation.ArabizingFormText("عرض المزيد...", 71);
			lblMoreAnnouncements.Visible = false;
			lblMoreAnnouncements.Dock = DockStyle.Bottom;
			lblMoreAnnouncements.TextAlign = ContentAlignment.MiddleCenter;
			lblMoreAnnouncements.Width = Width;
			lblMoreAnnouncements.LinkClicked += LblMoreAnnouncements_Clicked;
			Controls.Add(pnlAnnouncements);
		}

		private void SetControlsDirection()
		{
			if (GlobalFlags.IsArabic)
			{
				RightToLeft = RightToLeft.Yes;
				pnlAnnouncements.RightToLeft = RightToLeft.Yes;
			}
		}

		/// <summary>
		/// The details tooltip is hidden first so it does not stay over the announcements center
		/// that opens next.
		/// </summary>
		private void LblMoreAnnouncements_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ToolTipService.Instance.Hide(ToolTipType.AnnouncementDetails);
			DockableScreensService.Instance.OpenDockableWindow(new AnnouncementsCenterScreenParams());
		}

		/// <summary>
		/// Does nothing until the window handle exists, so calls made before the control is shown
		/// are dropped rather than queued.
		/// </summary>
		public void FillAnnouncements(Dictionary<string, AnnouncementInfo> dicAnnouncements, AnnouncementInfo announcementToFlash = null)
		{
			if (!IsHandleCreated)
			{
				return;
			}
			int flashIndex = -1;
			// Drawing is suspended for the whole rebuild, and the finally block always ends the
			// update, even on the early empty return.
			DrawingUtils.beginUpdate(this);
			try
			{
				// Iterates over a copy because disposing a child removes it from the collection
				// being walked; the reusable warning, bar and link are excluded so they survive
				// the refill.
				foreach (Control control in new System.Collections.ArrayList(pnlAnnouncements.Controls))
				{
					if (control.GetType() != typeof(WarningMessageControl) && control.GetType() != typeof(PaginationBarControl) && control.GetType() != typeof(CustomLinkLabel))
					{
						control.Dispose();
					}
				}
				// Removes the kept controls as well, so each fill rebuilds the panel's order from
				// scratch.
				pnlAnnouncements.Controls.Clear();
				// With no announcements the panel holds just the warning and the bar, so the
				// Layout handler sees the warning at index 0 and skips restacking.
				if (dicAnnouncements.Count == 0)
				{
					pnlAnnouncements.Controls.Add(ctrlWarningMessage);
					pnlAnnouncements.Controls.Add(ctrlPaginationBar);
					return;
				}
				List<AnnouncementInfo> list = new List<AnnouncementInfo>(dicAnnouncements.Values);
				// Cards are added in the order given by AnnouncementInfo.CompareTo, and that order
				// becomes their top-to-bottom order.
				list.Sort((p1, p2) => p1.CompareTo(p2));
				foreach (AnnouncementInfo item in list)
				{
					if (item.AnnouncementSource == AnnouncementSource.Torrotra)
					{
						PreviewTorrotraAnnouncementControl previewTorrotraAnnouncementControl = new PreviewTorrotraAnnouncementControl(item);
						previewTorrotraAnnouncementControl.AnnouncementContextMenuOnOpening += AnnouncementContextMenu_Opening;
						pnlAnnouncements.Controls.Add(previewTorrotraAnnouncementControl);
					}
					if (item.AnnouncementSource == AnnouncementSource.Market)
					{
						PreviewMarketAnnouncementControl previewMarketAnnouncementControl = new PreviewMarketAnnouncementControl(item);
						previewMarketAnnouncementControl.AnnouncementContextMenuOnOpening += AnnouncementContextMenu_Opening;
						pnlAnnouncements.Controls.Add(previewMarketAnnouncementControl);
					}
					// Matches by reference, and Count - 1 is the index of the card added just
					// above for this item.
					if (announcementToFlash != null && announcementToFlash == item)
					{
						flashIndex = pnlAnnouncements.Controls.Count - 1;
					}
				}
				pnlAnnouncements.Controls.Add(ctrlPaginationBar);
				pnlAnnouncements.Controls.Add(lblMoreAnnouncements);
				// The bar and link are added last so the stacking loop can skip them and the cards
				// keep indexes 0..n-1.
				UpdateControlsLocation(out var lastAnnouncementBottom);
				if (AutoAdjustHeight)
				{
					// For example, three cards of height 60 give 180, plus the link's height.
					Height = lastAnnouncementBottom + lblMoreAnnouncements.Height;
				}
			}
			finally
			{
				DrawingUtils.endUpdate(this);
				// Flashing waits until drawing has resumed; the cast follows the card type at the
				// recorded index.
				if (flashIndex > -1)
				{
					Control control2 = pnlAnnouncements.Controls[flashIndex];
					if (control2.GetType() == typeof(PreviewTorrotraAnnouncementControl))
					{
						((PreviewTorrotraAnnouncementControl)control2).FlashAnnouncement();
					}
					else
					{
						((PreviewMarketAnnouncementControl)control2).FlashAnnouncement();
					}
				}
				bool visible;
				// The bar shows on any page other than 1 when ShowPaginationBar is set, and on
				// page 1 only when exactly 30 announcements were given. For example, page 1 with
				// 30 items shows it, but page 1 with 12 items hides it.
				if (ShowPaginationBar && ctrlPaginationBar.SelectedPage != 1)
				{
					visible = true;
				}
				else
				{
					visible = ctrlPaginationBar.SelectedPage == 1 && dicAnnouncements.Count == 30;
				}
				ctrlPaginationBar.Visible = visible;
				// The link appears only when the bar is hidden, and this method never sets it back
				// to hidden.
				if (ShowMoreAnnouncementsOption && !visible)
				{
					lblMoreAnnouncements.Visible = true;
				}
			}
		}

		/// <summary>
		/// Puts cards one under another starting at 0, each as wide as the panel minus the
		/// scrollbar, and returns the bottom of the last card through the out value.
		/// </summary>
		private void UpdateControlsLocation(out int lastAnnouncementBottom)
		{
			// Scrolling back to the top first makes the Top values assigned below count from the
			// panel's origin, not from the current scroll offset.
			pnlAnnouncements.VerticalScroll.Value = 0;
			// The scrollbar's width is taken off so cards do not run underneath it.
			int width = pnlAnnouncements.VerticalScroll.Visible ? pnlAnnouncements.VerticalScroll.Width : 0;
			bool visible = pnlAnnouncements.VerticalScroll.Visible;
			int nextTop = 0;
			for (int i = 0; i < pnlAnnouncements.Controls.Count; i++)
			{
				// Any other control that is not a market card is cast to the Torrotra card type.
				// In the empty case the warning control starts the list, so this code relies on
				// callers only running it once cards are present.
				if (pnlAnnouncements.Controls[i].GetType() == typeof(PaginationBarControl) || pnlAnnouncements.Controls[i].GetType() == typeof(CustomLinkLabel))
				{
					continue;
				}
				if (pnlAnnouncements.Controls[i] is PreviewMarketAnnouncementControl)
				{
					PreviewMarketAnnouncementControl marketCard = (PreviewMarketAnnouncementControl)pnlAnnouncements.Controls[i];
					marketCard.CurrentWidth = pnlAnnouncements.Width - width;
					pnlAnnouncements.Controls[i].Top = nextTop;
					nextTop += marketCard.Height;
					continue;
				}
				PreviewTorrotraAnnouncementControl torrotraCard = (PreviewTorrotraAnnouncementControl)pnlAnnouncements.Controls[i];
				torrotraCard.CurrentWidth = pnlAnnouncements.Width - width;
				pnlAnnouncements.Controls[i].Top = nextTop;
				nextTop += torrotraCard.Height;
			}
			// Resizing cards can make the scrollbar appear or disappear, which changes the usable
			// width, so the stacking is repeated with the new width.
			if (pnlAnnouncements.VerticalScroll.Visible != visible)
			{
				UpdateControlsLocation(out lastAnnouncementBottom);
			}
			lastAnnouncementBottom = nextTop;
		}

		/// <summary>
		/// Keeps the panel the size of the control and restacks the cards whenever the control lays
		/// itself out.
		/// </summary>
		private void AnnouncementContainerControl_Layout(object sender, LayoutEventArgs e)
		{
			// Layout is subscribed in InitializeComponent before InitDesigner creates the panel,
			// so the handler can run while the panel is still null.
			if (pnlAnnouncements == null)
			{
				return;
			}
			DrawingUtils.beginUpdate(pnlAnnouncements);
			try
			{
				pnlAnnouncements.Size = new Size(Width, Height);
				// Restacking is skipped when the panel is empty or shows the warning.
				if (pnlAnnouncements.Controls.Count >= 1 && !(pnlAnnouncements.Controls[0] is WarningMessageControl))
				{
					// The scroll position is scaled by how much the distance from the first to the
					// last child changes. For example, a value of 100 with an old span of 400 and
					// a new span of 600 becomes 150.
					double value = pnlAnnouncements.VerticalScroll.Value;
					double oldSpan = Math.Abs(pnlAnnouncements.Controls[pnlAnnouncements.Controls.Count - 1].Location.Y - pnlAnnouncements.Controls[0].Location.Y);
					UpdateControlsLocation(out var lastAnnouncementBottom);
					double newSpan = Math.Abs(pnlAnnouncements.Controls[pnlAnnouncements.Controls.Count - 1].Location.Y - pnlAnnouncements.Controls[0].Location.Y);
					pnlAnnouncements.VerticalScroll.Value = (int)(value * newSpan / oldSpan);
				}
			}
			finally
			{
				DrawingUtils.endUpdate(pnlAnnouncements);
				Invalidate();
			}
		}

		/// <summary>
		/// Passes a card's context-menu request on to this control's subscribers, and drops it when
		/// there are none.
		/// </summary>
		private void AnnouncementContextMenu_Opening(Control control, AnnouncementInfo announcementInfo, Point location)
		{
			if (this.AnnouncementContextMenuOnOpeningRequested != null)
			{
				this.AnnouncementContextMenuOnOpeningRequested(control, announcementInfo, location);
			}
		}

		/// <summary>
		/// Only the designer container is disposed here; the child controls are disposed by the
		/// base class along with the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
			Layout += AnnouncementContainerControl_Layout;
		}
	}
}
