/*
 * Drives a scrolling announcements tape: it keeps the watchlist's announcements, turns them into
 * title items and paints them as rows that move by an animated offset. An animation object keeps
 * writing _CurrentMoveVariable through SetAnimatedPropertyValue, which repaints the owner.
 * DoPaintMe lays out rows from _CurrentIndex using that offset and moves the index on once a full
 * row has scrolled past. Hovering an item pauses the animation and records the item for clicks and
 * the cursor shape, and the tape resumes when the mouse leaves or moves off it. As a registered
 * announcements subscriber, it rebuilds its items when announcements for watched symbols are
 * added, updated or deleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Animation;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.ToolTips.Announcements;
using TickerChartLive_Properties;


namespace TickerChartLive.Views.Controls.Announcement
{
	public class AnnouncementTapeAnimatedContent : IAnimatedControl, IAnnouncementsSubsrciber
	{
		private bool _IsPaused;

		private int _CurrentIndex;

		/// <summary>
		/// Offset in pixels, written by the animation, that shifts every row during painting.
		/// </summary>
		private int _CurrentMoveVariable;

		private ContinuousPlayPauseNumericAnimationObject _AnimationObject;

		private Point _CurrentMousePosition;

		/// <summary>
		/// Item under the mouse while paused, and the target of left clicks; null when nothing is
		/// hovered.
		/// </summary>
		private AnnouncementTapeTitleItem _AnnouncementItemOnFocus;

		private List<AnnouncementTapeTitleItem> _ListViewInfos;

		private Dictionary<string, AnnouncementInfo> _dicAnnouncements;

		private AnnouncementsTapeControl _Owner;

		private AnnouncementTapeTitleItem.ItemType _CurrentHoveredItemType;

		public bool IsPaused
		{
			get
			{
				return _IsPaused;
			}
			// Unpausing clears the focus and hover state and moves the stored mouse position to
			// int.MinValue so that no item hit-tests as hovered. The cursor is a hand only while a
			// focused item remains.
			set
			{
				_IsPaused = value;
				if (!value)
				{
					_AnnouncementItemOnFocus = null;
					_CurrentHoveredItemType = AnnouncementTapeTitleItem.ItemType.Nothing;
					_CurrentMousePosition = new Point(int.MinValue, int.MinValue);
				}
				_Owner.Cursor = ((_AnnouncementItemOnFocus == null) ? Cursors.Default : Cursors.Hand);
			}
		}

		/// <summary>
		/// Registers with the announcements service at once, so OnDispose must run to unregister.
		/// </summary>
		public AnnouncementTapeAnimatedContent(AnnouncementsTapeControl tape)
		{
			_CurrentHoveredItemType = AnnouncementTapeTitleItem.ItemType.Nothing;
			_Owner = tape;
			_ListViewInfos = new List<AnnouncementTapeTitleItem>();
			_dicAnnouncements = new Dictionary<string, AnnouncementInfo>();
			_AnnouncementItemOnFocus = null;
			_CurrentHoveredItemType = AnnouncementTapeTitleItem.ItemType.Nothing;
			_CurrentMousePosition = new Point(int.MinValue, int.MinValue);
			AnnouncementsService.Instance.RegisterSubscriber(this);
		}

		/// <summary>
		/// Reloads from the service's daily announcements, keeping only symbols on the owner's
		/// watchlist; IDs must be unique because Dictionary.Add throws on a duplicate key.
		/// </summary>
		public void SetAnnouncements()
		{
			EmptyAllAnnouncements();
			foreach (AnnouncementInfo dailyAnnouncement in AnnouncementsService.Instance.GetDailyAnnouncements())
			{
				if (_Owner.WatchlistSymbols.Contains(dailyAnnouncement.Symbol))
				{
					_dicAnnouncements.Add(dailyAnnouncement.ID, dailyAnnouncement);
				}
			}
			FillAnnouncements();
			// The animation is reset only when it already exists and there is something to scroll;
			// otherwise DoPaintMe starts it later.
			if (_AnimationObject != null && _dicAnnouncements.Count != 0)
			{
				AnimationService.Instance.ResetAnimation(_AnimationObject);
			}
			_CurrentIndex = 0;
			IsPaused = false;
		}

		/// <summary>
		/// Rebuilds the title items in CompareTo order from the dictionary. The current index goes
		/// back to 0 when a removal leaves it past the end.
		/// </summary>
		public void FillAnnouncements()
		{
			_ListViewInfos.Clear();
			List<AnnouncementInfo> list = new List<AnnouncementInfo>(_dicAnnouncements.Values);
			list.Sort((p1, p2) => p1.CompareTo(p2));
			foreach (AnnouncementInfo item in list)
			{
				AddAnnouncementsItem(item);
			}
			if (_CurrentIndex >= _ListViewInfos.Count)
			{
				_CurrentIndex = 0;
			}
			_Owner.AnnouncementChanged();
		}

		private void AddAnnouncementsItem(AnnouncementInfo announcementInfo)
		{
			AnnouncementTapeTitleItem item = new AnnouncementTapeTitleItem(_Owner, announcementInfo);
			_ListViewInfos.Add(item);
			_Owner.Invalidate();
		}

		private void EmptyAllAnnouncements()
		{
			_dicAnnouncements.Clear();
			_ListViewInfos.Clear();
		}

		/// <summary>
		/// Returns a shallow copy, so callers can add or remove entries without changing the tape's
		/// own set.
		/// </summary>
		public Dictionary<string, AnnouncementInfo> GetSelectedWatchlistAnnouncementsDictionary()
		{
			return new Dictionary<string, AnnouncementInfo>(_dicAnnouncements);
		}

		public AnnouncementInfo GetAnnouncementInfoById(string announcementId)
		{
			// The indexer throws KeyNotFoundException for an ID that is not in the tape.
			return _dicAnnouncements[announcementId];
		}

		/// <summary>
		/// Makes the matching item the current row at offset 0 and moves the pointer to (20,
		/// mid-height) of the tape, over that row. It then opens the details tooltip for the item;
		/// an unknown ID changes nothing.
		/// </summary>
		public void SetSelectedAnnouncement(AnnouncementInfo announcementInfo)
		{
			for (int i = 0; i < _ListViewInfos.Count; i++)
			{
				if (_ListViewInfos[i].AnnouncementInfo.ID != announcementInfo.ID)
				{
					continue;
				}
				_CurrentIndex = i;
				_CurrentMoveVariable = 0;
				Point point = new Point(20, _Owner.Height / 2);
				Cursor.Position = _Owner.PointToScreen(point);
				AnnouncementDetailsTooltip instance = AnnouncementDetailsTooltip.Instance;
				// Torrotra content is shown at 80% zoom, and everything else at 100%.
				int zoomPercentage = ((_ListViewInfos[i].AnnouncementInfo.AnnouncementSource != AnnouncementSource.Torrotra) ? 100 : 80);
				instance.ZoomPercentage = zoomPercentage;
				AnnouncementDetailsTooltip.Instance.AnnouncementContentLink = _ListViewInfos[i].AnnouncementInfo.ContentLink;
				AnnouncementDetailsTooltip.Instance.Alignment = ToolTipAlignment.TopLeft;
				Rectangle clientRectangle = new Rectangle(point.X, point.Y, _Owner.Width, _Owner.Height);
				ToolTipService.Instance.Show(AnnouncementDetailsTooltip.Instance, _Owner, clientRectangle);
				_Owner.Invalidate();
				break;
			}
		}

		/// <summary>
		/// Paints rows starting at _CurrentIndex, each placed 26 pixels above the one before and
		/// wrapping around the list, until a row falls outside the owner's range. For example, with
		/// an offset of 10 and owner Top 0, rows sit at 10 and -16, and the row at -42 stops the
		/// loop.
		/// </summary>
		public void DoPaintMe(PaintEventArgs e)
		{
			if (_ListViewInfos.Count == 0)
			{
				return;
			}
			try
			{
				// The animation starts lazily on the first paint that has items, including after
				// OnHideToolbar has discarded it.
				if (_AnimationObject == null)
				{
					StartAnimation();
				}
				int rowsHeight = 0;
				int itemIndex = _CurrentIndex;
				bool mouseOnItem = false;
				while (true)
				{
					AnnouncementTapeTitleItem tmpItemInfo = _ListViewInfos[itemIndex];
					rowsHeight += 26;
					tmpItemInfo.Top = _CurrentMoveVariable + 26 - rowsHeight;
					if (tmpItemInfo.Top + 26 < _Owner.Top || tmpItemInfo.Top + 26 > _Owner.Bottom + 26)
					{
						break;
					}
					bool wasAlreadyOnItem = mouseOnItem;
					tmpItemInfo.PaintMe(e.Graphics, _CurrentMousePosition, ref mouseOnItem);
					// Only the first row that turns mouseOnItem true becomes the focused item.
					if (!wasAlreadyOnItem && mouseOnItem)
					{
						_AnnouncementItemOnFocus = tmpItemInfo;
					}
					if (++itemIndex == _ListViewInfos.Count)
					{
						itemIndex = 0;
					}
				}
				// Pausing follows whether any painted row is under the mouse, so the animation
				// resumes by itself once the mouse is off the rows.
				IsPaused = mouseOnItem;
				if (mouseOnItem)
				{
					AnimationService.Instance.PauseAnimation(_AnimationObject);
				}
				else
				{
					AnimationService.Instance.ResumeAnimation(_AnimationObject);
				}
				// Once the offset reaches a full row of 26, the next item becomes the first row,
				// wrapping to 0 at the end of the list.
				if (_CurrentMoveVariable >= 26 && ++_CurrentIndex == _ListViewInfos.Count)
				{
					_CurrentIndex = 0;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Discards the animation so the next paint starts a new one from index 0 and offset 0.
		/// </summary>
		public void OnHideToolbar()
		{
			if (_AnimationObject != null)
			{
				_AnimationObject.Dispose();
			}
			_AnimationObject = null;
		}

		/// <summary>
		/// Unregisters from the service and disposes the animation.
		/// </summary>
		public void OnDispose()
		{
			AnnouncementsService.Instance.UnRegisterSubscriber(this);
			if (_AnimationObject != null)
			{
				_AnimationObject.Dispose();
			}
		}

		private void StartAnimation()
		{
			_CurrentIndex = 0;
			_CurrentMoveVariable = 0;
			// The pause duration is the speed's numeric value times 1000, so a speed value of 2
			// gives 2000.
			_AnimationObject = new ContinuousPlayPauseNumericAnimationObject(this, "_CurrentMoveVariable", 350, 26, null, (int)_Owner.Properties.Speed * 1000);
			AnimationService.Instance.StartAnimation(_AnimationObject);
		}

		public bool IsHandleCreated
		{
			get
			{
				return _Owner.IsHandleCreated;
			}
		}

		public bool IsControlSupportsTransparentBackColor()
		{
			return DrawingUtils.DoseControlSupportsTransparentBackColor(_Owner);
		}

		/// <summary>
		/// Only one property is animated, so the name is ignored; each new value repaints the
		/// owner.
		/// </summary>
		public void SetAnimatedPropertyValue(string propertyName, int value)
		{
			_CurrentMoveVariable = value;
			_Owner.Invalidate();
		}

		public int GetAnimatedPropertyValue(string propertyName)
		{
			return _CurrentMoveVariable;
		}

		/// <summary>
		/// Acts only when an animation exists and the speed really changes; the new pause duration
		/// applies to the running animation.
		/// </summary>
		public void OnTapeSpeedChanged(NewsTapeSpeed tmpSpeed)
		{
			if (_AnimationObject != null && tmpSpeed != _Owner.Properties.Speed)
			{
				_Owner.Properties.Speed = tmpSpeed;
				_AnimationObject.PauseDuration = (int)_Owner.Properties.Speed * 1000;
			}
		}

		public void AnnouncementClicked(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && _AnnouncementItemOnFocus != null)
			{
				_AnnouncementItemOnFocus.HandleClickEvent(e.Location);
			}
		}

		/// <summary>
		/// Ignores announcements for symbols that are not watched and IDs that are already present.
		/// </summary>
		public void AnnouncementAdded(AnnouncementInfo announcementInfo)
		{
			if (_Owner.WatchlistSymbols.Contains(announcementInfo.Symbol) && !_dicAnnouncements.ContainsKey(announcementInfo.ID))
			{
				_dicAnnouncements.Add(announcementInfo.ID, announcementInfo);
				FillAnnouncements();
			}
		}

		/// <summary>
		/// Deletes and updates are applied only to announcements the tape already holds, and then
		/// the items are rebuilt.
		/// </summary>
		public void AnnouncementDeleted(AnnouncementInfo announcementInfo)
		{
			if (_dicAnnouncements.ContainsKey(announcementInfo.ID))
			{
				_dicAnnouncements.Remove(announcementInfo.ID);
				_ListViewInfos.Clear();
				FillAnnouncements();
			}
		}

		public void AnnouncementUpdated(AnnouncementInfo announcementInfo)
		{
			if (_dicAnnouncements.ContainsKey(announcementInfo.ID))
			{
				_dicAnnouncements[announcementInfo.ID] = announcementInfo;
				_ListViewInfos.Clear();
				FillAnnouncements();
			}
		}

		/// <summary>
		/// Reloads everything only when real-time access is authorized and the tape's toolbar is
		/// shown.
		/// </summary>
		public void AnnouncementsDeleted()
		{
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.RealTime) && MDI.Instance.ToolBarManager.GetHolder(MDI.Instance._AnnouncementsTapeControl).Shown)
			{
				SetAnnouncements();
			}
		}

		/// <summary>
		/// The tape takes no action on viewed or refresh notifications.
		/// </summary>
		public void AnnoucemenentsViewed(string companySymbol)
		{
		}

		public void AnnoucementsRefresh()
		{
		}

		/// <summary>
		/// Unpausing and repainting lets the next paint resume the animation.
		/// </summary>
		public void OnMouseLeave(EventArgs e)
		{
			IsPaused = false;
			_Owner.Invalidate();
		}

		/// <summary>
		/// While paused, it tracks which part of the focused item is hovered and repaints when that
		/// part changes; leaving the item unpauses. While running, it repaints only when the
		/// pointer is over the current row, so the paint can detect the hover and pause.
		/// </summary>
		public void OnMouseMove(MouseEventArgs e)
		{
			_CurrentMousePosition = e.Location;
			if (IsPaused)
			{
				if (_AnnouncementItemOnFocus == null)
				{
					IsPaused = false;
					_Owner.Invalidate();
					return;
				}
				AnnouncementTapeTitleItem.ItemType itemType = _AnnouncementItemOnFocus.IsMouseHover(_CurrentMousePosition);
				if (_CurrentHoveredItemType != itemType)
				{
					_Owner.Invalidate();
					_CurrentHoveredItemType = itemType;
				}
				if (itemType == AnnouncementTapeTitleItem.ItemType.Nothing)
				{
					IsPaused = false;
					_Owner.Invalidate();
				}
			}
			else if (_ListViewInfos.Count >= 1 && _ListViewInfos[_CurrentIndex].ClientRectnalge.Contains(e.Location))
			{
				_Owner.Invalidate();
			}
		}
	}
}
