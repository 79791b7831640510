/*
 * Draws the caption strip of a dock pane and handles its mouse input: a title, a close button, a
 * pin/unpin button, an options button and an auto-link color button. SetHeaderButtonsPosition
 * stores each button's corner during layout and before each paint. The mouse handlers then
 * hit-test those stored rectangles, so clicks and hover follow the last computed layout. Menus are
 * built anew on each request, and their item clicks act on the pane's active content, which the
 * code casts to DockContent wherever it needs content-specific members. The auto-link color is
 * stored on that content; this control only mirrors it in the button image and logs changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// Besides acting as a Control, implements IPainter: OnPaint hands painting to
	/// DrawingUtils.paintMe, and DoPaintMe does the actual drawing.
	/// </summary>
	public class DockPaneCaptionBase : Control, IPainter
	{
		#region Fields
		/// <summary>
		/// Each CaptionButton holds normal, selected and highlighted images plus a top-left corner;
		/// its RectangleCoordinates is what the mouse handlers test against.
		/// </summary>
		private CaptionButton m_IconClose;
		private CaptionButton m_IconAutoLink;
		private CaptionButton m_IconAutoHide;
		/// <summary>
		/// Shares the auto-hide button's position; only one of the two is drawn, depending on
		/// whether the pane is in an auto-hide state.
		/// </summary>
		private CaptionButton m_IconUnPin;
		private CaptionButton m_IconOptions;
		/// <summary>
		/// Replaced on every open, so its Opening handler always works on the menu that is
		/// currently showing.
		/// </summary>
		private OptionsContextMenu m_subOptions;
		private AutoLinkContextMenu m_AutoLinkContextMenu;
		#endregion

		#region Constructor
		protected internal DockPaneCaptionBase(DockPane pane)
		{
			DockPane = pane;
		   
			// Selectable is turned off so that clicking the caption does not take keyboard focus.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, false);

			m_IconClose = new CaptionButton();
			m_IconClose.ImageNormalState = DockPane.DockPanel.DockPanel_InactiveClose;
			m_IconClose.ImageSelectedState = this.DockPane.DockPanel.DockPanel_ActiveClose;
			m_IconClose.ImageActiveState = this.DockPane.DockPanel.DockPanel_HighlightedClose;


			m_IconOptions = new CaptionButton();
			m_IconOptions.ImageNormalState = DockPane.DockPanel.DockPanel_InactiveOptions;
			m_IconOptions.ImageSelectedState = this.DockPane.DockPanel.DockPanel_ActiveOptions;
			m_IconOptions.ImageActiveState = this.DockPane.DockPanel.DockPanel_HighlightedOptions;

			// Starts with the no-link image from the current theme; DoPaintMe replaces all three
			// images with the content's current color image on every paint.
			m_IconAutoLink = new CaptionButton();
			m_IconAutoLink.ImageNormalState = Main.CurrentTheme.DockPanel_AutoLink_NoLink;
			m_IconAutoLink.ImageSelectedState = Main.CurrentTheme.DockPanel_AutoLink_NoLink;
			m_IconAutoLink.ImageActiveState = Main.CurrentTheme.DockPanel_AutoLink_NoLink;

			m_IconAutoHide = new CaptionButton();
			m_IconAutoHide.ImageNormalState = DockPane.DockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Inactive;
			m_IconAutoHide.ImageSelectedState = DockPane.DockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Active;
			m_IconAutoHide.ImageActiveState = DockPane.DockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Highlighted;

			m_IconUnPin = new CaptionButton();
			m_IconUnPin.ImageNormalState = DockPane.DockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Inactive;
			m_IconUnPin.ImageSelectedState = DockPane.DockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Active;
			m_IconUnPin.ImageActiveState = DockPane.DockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Highlighted;

			MinimumSize = new Size(10, 0);
		}
		#endregion

		#region Properties
		protected DockPane DockPane { get; }

		protected DockPane.AppearanceStyle Appearance
		{
			get { return DockPane.Appearance; }
		}

		protected bool HasTabPageContextMenu
		{
			get { return this.DockPane.HasTabPageContextMenu; }
		}

		#endregion
		protected void ShowTabPageContextMenu(Point position)
		{
			this.DockPane.ShowTabPageContextMenu(this, position);
		}

		/// <summary>
		/// Acts on release, so the button press is ignored by the drag logic in OnMouseDown. The
		/// checks are independent: a right click can first open the options menu and then also
		/// request the tab page context menu.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Right)
			{
				// The active content must be a DockContent; the cast throws otherwise.
				if (((DockContent)this.DockPane.ActiveContent).IsOptionsContextMenuAllowedOnMouseRightClick)
				{
					OptionsContextMenu_OpeningRequested(new Point(e.X, e.Y));
				}
			}

			if (e.Button == MouseButtons.Right)
			{
				ShowTabPageContextMenu(new Point(e.X, e.Y));
			}

			if (m_IconClose.RectangleCoordinates.Contains(e.Location))
			{
				Close_Click(IDockContentClosingReason.BtnCloseClicked);
			}

			if (m_IconAutoHide.RectangleCoordinates.Contains(e.Location) || m_IconUnPin.RectangleCoordinates.Contains(e.Location))
			{
				AutoHide_Click();
			}

			if (m_IconOptions.RectangleCoordinates.Contains(e.Location))
			{
				// Anchors the menu at the button's left edge, 5 px below it; a button whose bottom
				// is at y 20 opens the menu at y 25.
				Point p = m_IconOptions.LeftTopCorner;
				p.Y = m_IconOptions.RectangleCoordinates.Bottom + 5;
				OptionsContextMenu_OpeningRequested(p);
			}

			if (m_IconAutoLink.RectangleCoordinates.Contains(e.Location))
			{
				// The button itself is passed as sender because AutoLink_Click reads the menu
				// position from it.
				AutoLink_Click(m_IconAutoLink, null);
			}
		}

		///Close button 

		private void Close_Click(IDockContentClosingReason closingReason)
		{

			// Closes whatever content is active in the pane at the moment of release.
			this.DockPane.CloseActiveContent(closingReason);
		}

		/// Option button

		private void OptionsContextMenu_OpeningRequested(Point point)
		{
			if (this.DockPane == null)
			    return;

			if (this.DockPane.DockPanel == null)
			    return;

			// Flags from the active content decide which entries the new menu contains; handlers
			// are attached to this fresh instance only.
			this.m_subOptions = new OptionsContextMenu(this.DockPane.DockPanel, ((DockContent)this.DockPane.ActiveContent).NeedToShowPrintOptions(), ((DockContent)this.DockPane.ActiveContent).ShowChartCenterScreenOption(), ((DockContent)this.DockPane.ActiveContent).ShowCloneScreenOption(), ((DockContent)this.DockPane.ActiveContent).ShowCloseScreenOption());
			this.m_subOptions.ItemClicked += OptionsContextMenuItem_Click;
			this.m_subOptions.Opening += OptionsContextMenu_Opening;
			this.m_subOptions.AutoLinkSelectedItemChanged += OptionsMenu_AutoLinkSelectedItemChanged;
			// Converts from caption client coordinates to screen coordinates for the popup.
			this.m_subOptions.Show(PointToScreen(point));
		}

		private void OptionsContextMenu_Opening(object sender, CancelEventArgs e)
		{

			// Collapse and Expand are toggled against IsToolbarExpanded so that exactly one of
			// them is visible when both exist.
			if (this.m_subOptions.MenuItems.ContainsKey("Collapse"))
			{
				this.m_subOptions.MenuItems["Collapse"].Visible = !((DockContent)this.DockPane.ActiveContent).IsToolbarExpanded;
			}
			if (this.m_subOptions.MenuItems.ContainsKey("Expand"))
			{
				this.m_subOptions.MenuItems["Expand"].Visible = ((DockContent)this.DockPane.ActiveContent).IsToolbarExpanded;
			}
			if (((DockContent)this.DockPane.ActiveContent).DockHandler.IsFloat)
			{
				this.m_subOptions.MenuItems["ChartCenterScreen"].Visible = false;
			}

			// The auto-link selection is copied into the menu only when it contains a
			// ChangeTabColor entry.
			if (this.m_subOptions.MenuItems.ContainsKey("ChangeTabColor"))
			{
				this.m_subOptions.SetAutoLinkSelectedItem(AutoLink);
			}
		}


		private void OptionsMenu_AutoLinkSelectedItemChanged(AutoLinkColor autoLink)
		{
			// Going through the AutoLink property writes the value to the content and repaints the
			// link button before the change is logged.
			AutoLink = autoLink;
			if (AutoLink == AutoLinkColor.NoLinking)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPadAutoLinkSetToNoLinking, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPadAutoLinkSetToGroup, "", "");
			}
		}

		private void OptionsContextMenuItem_Click(object sender, EventArgs e)
		{
			// Dispatch is by comparing the item's Tag text with the DockContentsHelper constants;
			// a tag matching none of them does nothing.
			string tagName = Convert.ToString(((ToolStripItemClickedEventArgs)e).ClickedItem.Tag);
			if (tagName == null)
				return;

			DockContent activeContent = (DockContent)this.DockPane.ActiveContent;
			if (tagName == DockContentsHelper.COLLAPSE_SCREEN)
			{
				activeContent.Collapse_Click(null, null);
			}
			else if (tagName == DockContentsHelper.Expand)
			{
				activeContent.Expand_Click(null, null);
			}
			else if (tagName == DockContentsHelper.DETACH)
			{
				// Detach, title, tab color, chart center and close are each gated by the content's
				// own permission check; clone, print and print preview are not.
				if (activeContent.IsDeatchAllowed())
					activeContent.DockHandler.IsFloat = true;
			}
			else if (tagName == DockContentsHelper.CHANGE_TITLE)
			{
				if (activeContent.IsChangeTitleAllowed())
					activeContent.EditWindowTitle();
			}
			else if (tagName == DockContentsHelper.CHANGE_TAB_COLOR)
			{
				if (activeContent.IsChangeTabColorAllowed())
					activeContent.EditTabColor();
			}
			else if (tagName == DockContentsHelper.ChartCenterScreen)
			{
				if (activeContent.IsOpenChartInChartCenterAllowed())
					activeContent.ViewInChartCenterScreen();
			}
			else if (tagName == DockContentsHelper.CloneScreen)
			{
				activeContent.CloneScreen();
			}
			else if (tagName == DockContentsHelper.PRINT)
			{
				activeContent.PrintWindow();
			}
			else if (tagName == DockContentsHelper.PRINT_PREVIEW)
			{
				activeContent.PrintPreviewWindow();
			}
			else if (tagName == DockContentsHelper.CLOSE_SCREEN)
			{
				if (activeContent.IsClosingAllowed())
					this.DockPane.CloseContent(this.DockPane.ActiveContent, IDockContentClosingReason.BtnCloseClicked);
			}
		}

		private void AutoHide_Click()
		{
			// Toggles between docked and auto-hide. When the new state is auto-hide, the code
			// clears the panel's active auto-hide content and swaps this pane with the first child
			// in its nested panes.
			DockPane.DockState = DockHelper.ToggleAutoHideState(DockPane.DockState);
			if (DockHelper.IsDockStateAutoHide(DockPane.DockState))
			{
				this.DockPane.DockPanel.ActiveAutoHideContent = null;
				this.DockPane.NestedDockingStatus.NestedPanes.SwitchPaneWithFirstChild(this.DockPane);
			}
		}

		/// AutoLink

		public AutoLinkColor AutoLink
		{
			// The value is stored on the active content, not here. The setter invalidates only the
			// link button's rectangle, which is enough for the next paint to load the new image.
			get { return ((DockContent)this.DockPane.ActiveContent).AutoLink; }
			set
			{
				((DockContent)this.DockPane.ActiveContent).AutoLink = value;
				var formattedRectangle = m_IconAutoLink.RectangleCoordinates;
				Invalidate(formattedRectangle);
			}

		}
		private void AutoLink_Click(object sender, EventArgs e)
		{
			// A new menu is built on each click; sender must be a CaptionButton, because its
			// position places the popup.
			this.m_AutoLinkContextMenu = new AutoLinkContextMenu(this.DockPane.DockPanel);
			this.m_AutoLinkContextMenu.ItemClicked += ContextMenuItem_Click;
			this.m_AutoLinkContextMenu.Opening += AutoLinkContextMenu_Opening;
			Point p = ((CaptionButton)sender).LeftTopCorner;
			p.Y = ((CaptionButton)sender).RectangleCoordinates.Bottom + 5;
			this.m_AutoLinkContextMenu.Show(PointToScreen(p));
		}
		private void AutoLinkContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// Marks as selected only the item whose Tag equals the current color; items without a
			// Tag are always unselected.
			for (int count = 0; count < this.m_AutoLinkContextMenu.GetMenuItems().Count; count++)
			{
				FlatMenuSubItem Item = (FlatMenuSubItem)this.m_AutoLinkContextMenu.GetMenuItems()[count];
				if (Item.Tag != null && (AutoLinkColor)Item.Tag == AutoLink)
				{
					Item.IsImageSelected = true;
				}
				else
				{
					Item.IsImageSelected = false;
				}
			}
		}

		private void ContextMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripItem item = ((ToolStripItemClickedEventArgs)e).ClickedItem;
			// Every clicked item's Tag must hold an AutoLinkColor for this cast; logging matches
			// the path used by the options menu.
			AutoLink = (AutoLinkColor)item.Tag;
			if (AutoLink == AutoLinkColor.NoLinking)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPadAutoLinkSetToNoLinking, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ChartPadAutoLinkSetToGroup, "", "");
			}
		}


		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// A press on any button region returns early so it cannot start a drag; the click
			// itself is handled in OnMouseUp.
			if (m_IconClose.RectangleCoordinates.Contains(e.Location) || m_IconAutoHide.RectangleCoordinates.Contains(e.Location) ||
				m_IconUnPin.RectangleCoordinates.Contains(e.Location) || m_IconOptions.RectangleCoordinates.Contains(e.Location) || m_IconAutoLink.RectangleCoordinates.Contains(e.Location))
			{
				return;
			}

			// A drag needs the left button, docking allowed by the panel, the pane and the
			// content, a pane that is not auto-hidden, an active content, and authorization for
			// the detaching feature.
			if (e.Button == MouseButtons.Left && (DockPane.DockPanel.AllowEndUserDocking) && DockPane.AllowDockDragAndDrop && !DockHelper.IsDockStateAutoHide(DockPane.DockState) && DockPane.ActiveContent != null && DockPane.DockPanel.AllowEndUserDocking && DockPane.AllowDockDragAndDrop && DockPane.ActiveContent.DockHandler.AllowEndUserDocking && AuthorizationService.Instance.IsAuthorized(FeatureType.DeattachingDockableWindow))
				DockPane.DockPanel.BeginDrag(DockPane.ActiveContent.DockHandler);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Passes this control as the IPainter; drawing itself is in DoPaintMe.
			DrawingUtils.paintMe(this, e);
		}


		public void DoPaintMe(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Fetching the image on every paint keeps the button in step with color changes made
			// outside this control.
			Image imgAutoLink = AutoLinkContextMenu.GetAutoLinkImage(((DockContent)DockPane.ActiveContent).AutoLink);
			this.m_IconAutoLink.ImageNormalState = imgAutoLink;
			this.m_IconAutoLink.ImageSelectedState = imgAutoLink;
			this.m_IconAutoLink.ImageActiveState = imgAutoLink;
			 
			DrawCaption(e.Graphics);

			//Draws a rectangle around the Dockcontents
			using (Pen objBackgroundBorderColorPen = new Pen(DockPane.DockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_BorderColor))
			{
				// Width and height are reduced by 1 because DrawRectangle extends one pixel past
				// the given size; a 200x24 client area gives edges at x 199 and y 23.
				e.Graphics.DrawRectangle(objBackgroundBorderColorPen, new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
			}
		}

		private void DrawCaption(Graphics g)
		{
			// A zero-sized caption is skipped entirely, including button layout.
			if (this.ClientRectangle.Width == 0 || this.ClientRectangle.Height == 0)
				return;

               // Draws a rectangle within the rectangle outline
               Rectangle rectBackground = new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 2);

			// Colors 1 and 2 fill the top band and the button backgrounds, colors 3 and 4 fill the
			// lower band; active and inactive panes use different sets.
			Color tickerChartBackgroundColor1;
			Color tickerChartBackgroundColor2;
			Color tickerChartBackgroundColor3;
			Color tickerChartBackgroundColor4;
			if (DockPane.IsActivated)
			{
				tickerChartBackgroundColor1 = DockPane.DockPanel.DockPanel_FloatWindow_ActiveBackColor1;
				tickerChartBackgroundColor2 = DockPane.DockPanel.DockPanel_FloatWindow_ActiveBackColor2;
				tickerChartBackgroundColor3 = DockPane.DockPanel.DockPanel_FloatWindow_ActiveBackColor3;
				tickerChartBackgroundColor4 = DockPane.DockPanel.DockPanel_FloatWindow_ActiveBackColor4;
			}
			else
			{
				tickerChartBackgroundColor1 = DockPane.DockPanel.DockPanel_FloatWindow_InactiveBackColor1;
				tickerChartBackgroundColor2 = DockPane.DockPanel.DockPanel_FloatWindow_InactiveBackColor2;
				tickerChartBackgroundColor3 = DockPane.DockPanel.DockPanel_FloatWindow_InactiveBackColor3;
				tickerChartBackgroundColor4 = DockPane.DockPanel.DockPanel_FloatWindow_InactiveBackColor4;
			}

			Color foreColor = this.DockPane.ActiveContent.DockHandler.ActiveForeColor;
			// An empty color means the content sets no title color, so the panel's fore color for
			// the pane's activation state is used.
			if (foreColor.ToArgb() == Color.Empty.ToArgb())
			{
				foreColor = this.DockPane.DockPanel.DockPanel_FloatWindow_InactiveForeColor;
				if (this.DockPane.IsActivated)
					foreColor = this.DockPane.DockPanel.DockPanel_FloatWindow_ActiveForeColor;
			}

			// A solid focused-background color from the content replaces both gradient bands.
			if (this.DockPane.ActiveContent.DockHandler.ActiveFocusedBackgroundColor.ToArgb() != Color.Empty.ToArgb())
			{
				using (Brush brushBackground = new SolidBrush(this.DockPane.ActiveContent.DockHandler.ActiveFocusedBackgroundColor))
				{
					g.FillRectangle(brushBackground, rectBackground);
				}
			}
			else
			{
				//Highlights the Area above and below the DockContenttabs
				Rectangle recFillBackgroundBelowContentTabs = new Rectangle(rectBackground.X, rectBackground.Y + 14, rectBackground.Width, 15);
				using (Brush brushBackground = new LinearGradientBrush(recFillBackgroundBelowContentTabs, tickerChartBackgroundColor3, tickerChartBackgroundColor4, LinearGradientMode.Vertical))
				{
					g.FillRectangle(brushBackground, recFillBackgroundBelowContentTabs);
				}

				// Both bands are 15 px high and the lower one starts 14 px down, so they share one
				// row. With Y at 1, the bands cover rows 1–15 and 15–29, and the top band is drawn
				// second, so row 15 ends up in the top band's color.
				Rectangle recFillBackgroundAboveContentTabs = new Rectangle(rectBackground.X, rectBackground.Y, rectBackground.Width, 15);
				using (Brush brushBackground = new LinearGradientBrush(recFillBackgroundAboveContentTabs, tickerChartBackgroundColor1, tickerChartBackgroundColor2, LinearGradientMode.Vertical))
				{
					g.FillRectangle(brushBackground, recFillBackgroundAboveContentTabs);
				}
			}


			// Button images follow the pane's activation state.
			m_IconClose.ColorChanged(this.DockPane.IsActivated);
			m_IconAutoHide.ColorChanged(this.DockPane.IsActivated);
			m_IconUnPin.ColorChanged(this.DockPane.IsActivated);
			m_IconOptions.ColorChanged(this.DockPane.IsActivated);
			// Layout is recomputed here so drawing uses current positions even when no layout
			// event has occurred.
			SetHeaderButtonsPosition();

			// Accumulates the widths of the buttons drawn on the right so the title area can be
			// shortened by that amount.
			int iXAdjust = 0;
			
			if (((DockContent)this.DockPane.ActiveContent).CloseButtonVisible)
			{
				// Each right-side button gets the top band's gradient under its image.
				using (Brush brushBackground = new LinearGradientBrush(m_IconClose.RectangleCoordinates, tickerChartBackgroundColor1, tickerChartBackgroundColor2, LinearGradientMode.Vertical))
				{
					g.FillRectangle(brushBackground, m_IconClose.RectangleCoordinates);
				}
				g.DrawImage(m_IconClose.GetImage(), m_IconClose.RectangleCoordinates);
				iXAdjust += m_IconClose.RectangleCoordinates.Width;
			}
			// Only one of unpin and auto-hide is drawn and counted, chosen by whether the pane is
			// in an auto-hide state.
			if (DockHelper.IsDockStateAutoHide(DockPane.DockState))
			{
				using (Brush brushBackground = new LinearGradientBrush(m_IconUnPin.RectangleCoordinates, tickerChartBackgroundColor1, tickerChartBackgroundColor2, LinearGradientMode.Vertical))
				{
					g.FillRectangle(brushBackground, m_IconUnPin.RectangleCoordinates);
				}
				g.DrawImage(m_IconUnPin.GetImage(), m_IconUnPin.RectangleCoordinates);
				iXAdjust += m_IconUnPin.RectangleCoordinates.Width;
			}
			else
			{
				using (Brush brushBackground = new LinearGradientBrush(m_IconAutoHide.RectangleCoordinates, tickerChartBackgroundColor1, tickerChartBackgroundColor2, LinearGradientMode.Vertical))
				{
					g.FillRectangle(brushBackground, m_IconAutoHide.RectangleCoordinates);
				}
				g.DrawImage(m_IconAutoHide.GetImage(), m_IconAutoHide.RectangleCoordinates);
				iXAdjust += m_IconAutoHide.RectangleCoordinates.Width;
			}

               if (((DockContent)this.DockPane.ActiveContent).OptionsButtonVisible)
               {
                    using (Brush brushBackground = new LinearGradientBrush(m_IconOptions.RectangleCoordinates, tickerChartBackgroundColor1, tickerChartBackgroundColor2, LinearGradientMode.Vertical))
                    {
                         g.FillRectangle(brushBackground, m_IconOptions.RectangleCoordinates);
                    }
                    g.DrawImage(m_IconOptions.GetImage(), m_IconOptions.RectangleCoordinates);
                    iXAdjust += m_IconOptions.RectangleCoordinates.Width;
               }
               else
               {
                    // A hidden options button is moved to (-100, -100), so the hit tests no longer
                    // find it at its laid-out position.
                    m_IconOptions.LeftTopCorner = new Point(-100, -100);
               }

               // Unlike the right-side buttons, the link button is drawn with no background fill.
               if (((DockContent)this.DockPane.ActiveContent).AutoLinkButtonVisible)
                    g.DrawImage(m_IconAutoLink.GetImage(), m_IconAutoLink.RectangleCoordinates);
               else
                    m_IconAutoLink.LeftTopCorner = new Point(-100, -100);

               // The title starts 13 px after the link button's width and is 24 px high. With a 16
               // px link button, a 300 px client area and three 16 px right-side buttons (iXAdjust
               // 48), the title starts at x 29 and is 227 px wide.
               Rectangle rectCaption = new Rectangle(m_IconAutoLink.RectangleCoordinates.Width + 13, this.ClientRectangle.Top, this.ClientRectangle.Width - 25 - iXAdjust, 24);

               // In right-to-left mode the title rectangle is mirrored within the control.
               if (DockPane.DockPanel.IsRightToleft)
                    rectCaption = RtlLayout.RtlTransform(this, rectCaption);

               if (DockPane.TitleInfo != null)
               {

                    // Near horizontal and centered vertical alignment, never clipped;
                    // right-to-left mode adds DirectionRightToLeft.
                    StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Both, StringAlignment.Near, StringAlignment.Center, DockPane.DockPanel.IsRightToleft ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoClip : StringFormatFlags.NoClip);

                    DockPane.TitleInfo.Draw(g, rectCaption, foreColor, DockPane.DockPanel.DockPanelFont.Font, stringFormat);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// The title's annotation tooltip is updated before hover highlights are recomputed.
			if (DockPane.TitleInfo != null)
			{
				DockPane.TitleInfo.ShowAnnotationToolTipIfNeeded(this, e);
			}
			MoveForm(e.Location);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Only the tooltip is hidden here; button highlights keep the state set by the last
			// MoveForm.
			base.OnMouseLeave(e);
			if (DockPane.TitleInfo != null)
			{
				DockPane.TitleInfo.HideAnnotationToolTip();
			}
		}

		/// <summary>
		/// Sets the hover flag of the close, auto-hide, unpin and options buttons from the cursor
		/// position and repaints the whole control; the link button has no hover state.
		/// </summary>
		private void MoveForm(Point mouseLocation)
		{
			if (m_IconClose.RectangleCoordinates.Contains(mouseLocation))
			{
				m_IconClose.IsHighLighted = true;
				Invalidate();
			}
			else
			{
				m_IconClose.IsHighLighted = false;
				Invalidate();
			}
			if (m_IconAutoHide.RectangleCoordinates.Contains(mouseLocation))
			{
				m_IconAutoHide.IsHighLighted = true;
				Invalidate();
			}
			else
			{
				m_IconAutoHide.IsHighLighted = false;
				Invalidate();
			}
			if (m_IconUnPin.RectangleCoordinates.Contains(mouseLocation))
			{
				m_IconUnPin.IsHighLighted = true;
				Invalidate();
			}
			else
			{
				m_IconUnPin.IsHighLighted = false;
				Invalidate();
			}
			if (m_IconOptions.RectangleCoordinates.Contains(mouseLocation))
			{
				m_IconOptions.IsHighLighted = true;
				Invalidate();
			}
			else
			{
				m_IconOptions.IsHighLighted = false;
				Invalidate();
			}


		}

		internal void RefreshChanges()
		{
			// Calls on a disposed caption are ignored, so OnRefreshChanges never touches a
			// disposed control.
			if (this.IsDisposed) return;

			OnRefreshChanges();
		}

		protected virtual void OnRefreshChanges()
		{
			// Re-evaluates the hover highlights at the current cursor position, because the layout
			// or state may have moved buttons under a stationary cursor. Before the caption has a
			// window there is nothing to highlight; asking PointToClient then would make one that
			// Mono leaves outside the pane, and the caption would never show.
			if (IsHandleCreated)
				MoveForm(PointToClient(MousePosition));
			this.Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			// Positions are set first so that the hover hit test in OnRefreshChanges uses the new
			// rectangles.
			SetHeaderButtonsPosition();
			OnRefreshChanges();
			base.OnLayout(levent);
		}

		/// <summary>
		/// Left to right, the close button sits 3 px from the right edge and each next button steps
		/// left by its width minus 1, so neighbours share one pixel. For example, width 200 with 16
		/// px buttons gives close at 181, auto-hide at 166 and options at 151. In right-to-left
		/// mode the row starts 3 px from the left and steps right instead.
		/// </summary>
		private void SetHeaderButtonsPosition()
		{
			int iYMargin = 3;
			int iXMargin;
			int iTop;

			iTop = this.ClientRectangle.Y;
			if (DockPane.DockPanel.IsRightToleft)
				iXMargin = this.ClientRectangle.X + iYMargin;
			else
				iXMargin = this.ClientRectangle.X + Width - iYMargin - m_IconClose.Size.Width;


			m_IconClose.LeftTopCorner = new Point(iXMargin, iTop);

			if (DockPane.DockPanel.IsRightToleft)
				iXMargin += m_IconClose.Size.Width - 1;
			else
				iXMargin -= m_IconAutoHide.Size.Width - 1;
			m_IconAutoHide.LeftTopCorner = new Point(iXMargin, iTop);
			m_IconUnPin.LeftTopCorner = m_IconAutoHide.LeftTopCorner;

			// With the close button hidden, auto-hide and unpin take its slot, options takes
			// auto-hide's slot, and close is moved to (-100, -100).
			if (this.DockPane.ActiveContent != null && !((DockContent)this.DockPane.ActiveContent).CloseButtonVisible)
			{
				m_IconOptions.LeftTopCorner = m_IconAutoHide.LeftTopCorner;
				m_IconAutoHide.LeftTopCorner = m_IconClose.LeftTopCorner;
				m_IconUnPin.LeftTopCorner = m_IconClose.LeftTopCorner;
				m_IconClose.LeftTopCorner = new Point(-100, -100);
			}
			else
			{
				if (DockPane.DockPanel.IsRightToleft)
					iXMargin += m_IconAutoHide.Size.Width - 1;
				else
					iXMargin -= m_IconOptions.Size.Width - 1;
				m_IconOptions.LeftTopCorner = new Point(iXMargin, iTop);
			}

			// The link button sits 10 px from the leading edge, the left edge normally and the
			// right edge in right-to-left mode.
			if (DockPane.DockPanel.IsRightToleft)
				iXMargin = this.ClientRectangle.Right - 10 - m_IconAutoLink.Size.Width;
			else
				iXMargin = 10;
			// Centres the link button vertically; a 24 px caption and a 16 px icon give a top of
			// 4.
			iTop = this.ClientRectangle.Y + (this.ClientRectangle.Height - m_IconAutoLink.Size.Height) / 2;
			m_IconAutoLink.LeftTopCorner = new Point(iXMargin, iTop);
		}



		internal int MeasureHeight()
		{
			// Fixed at 24, the same height that DrawCaption gives the title rectangle.
			return 24;
		}
	}
}
