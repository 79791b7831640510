/*
 * Shows a small borderless toolbar that edits the selected chart drawing's text colour, line style
 * and fill directly, and offers buttons for settings, alert, duplicate, remove, hide and lock.
 * Setting Drawing inspects the drawing's type by reflection, adds only the editors whose
 * properties exist and are browsable, loads their values, then lays the row out left to right and
 * resizes the form. Editor changes are written straight into the drawing's pen, brush or font
 * objects, followed by an optional chart redraw and the TechnicalDrawingPropertiesUpdated
 * callback. One instance is shared through GlobalForm. Show places the toolbar at the last dragged
 * position or above the drawing's topmost control point, and ties its lifetime to the parent
 * form's Deactivate event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ChartControl4.Views.Controls.CustomControls.CustomPreviewColorSettingsControl;
using ChartControl4.Views.Controls.CustomControls.CustomPreviewLineSettingsControl;
using Common;
using Common.ServerLogger;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive_Properties;
using ObtaRia;
using FenvoVo.CustomControls;
using RalreVel.TickerDrawing.TechnicalDrawing;
using FontMapper = RalreVel.TickerDrawing.TechnicalDrawing.FontMapper;

namespace ChartControl4.GaldaTix.CustomControls
{
	public class QuickDrawingsPropertiesEditorDialog : Form, ChartControl4.Syncroizer.ISyncronizable, Common.IPainter
	{
		/// <summary>
		/// Signature of the callback raised after the toolbar has changed a drawing; the argument
		/// is the drawing currently being edited.
		/// </summary>
		public delegate void TechnicalDrawingPropertiesUpdatedEventHandler(BaseObject updatedObject);

		/// <summary>
		/// A plain public delegate field rather than an event, so assigning it with "=" replaces
		/// any handler set before.
		/// </summary>
		public TechnicalDrawingPropertiesUpdatedEventHandler TechnicalDrawingPropertiesUpdated;

		/// <summary>
		/// Win32 SendMessage, used to forward key presses from the toolbar to the chart's parent
		/// control.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		private System.ComponentModel.Container _components;

		/// <summary>
		/// Backing store for the shared toolbar; GlobalForm replaces it when it is null or
		/// disposed.
		/// </summary>
		private static QuickDrawingsPropertiesEditorDialog _globalForm;

		private TickerChartChartControl _chart;

		/// <summary>
		/// Control that receives forwarded keys, whose form owns the toolbar, and whose screen
		/// rectangle bounds the toolbar's position.
		/// </summary>
		private Control _parentControl;

		private BaseObject _drawing;

		private Color borderColor;

		/// <summary>
		/// Theme handle colour, used for the grip dots drawn on pnlAll.
		/// </summary>
		private Color borderColorDark;

		private Color hoverBorderColor;

		private Color hoverBackColor;

		internal System.Windows.Forms.Timer tmr;

		private System.Windows.Forms.Panel pnlAll;

		private System.Windows.Forms.PictureBox picEditStyle;

		private PreviewLineSettingsControl _previewLineStyleControl;

		private System.Windows.Forms.PictureBox picEditFill;

		private PreviewColorSettingsControl _previewFillControl;

		private System.Windows.Forms.PictureBox picEditText;

		private PreviewColorSettingsControl _previewTextControl;

		private ImagedButton imgbtnChangeSettings;

		private ImagedButton imgbtnSetAlert;

		private ImagedButton imgbtnCopyObject;

		private ImagedButton imgbtnRemoveObject;

		private ImagedButton imgbtnHideObject;

		private ImagedButton imgbtnLockObject;

		/// <summary>
		/// Mouse position inside pnlAll when the left button went down; the drag in
		/// PnlAll_MouseMove is measured from it.
		/// </summary>
		private Point mouseDownPoint;

		/// <summary>
		/// Form whose Deactivate event Show subscribed to; Close unsubscribes from it.
		/// </summary>
		private Form lastParentForm;

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this._components != null)
				{
					this._components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Borderless, out of the taskbar, with manual start position so the Location set in Show
		/// is not overridden when the form appears.
		/// </summary>
		private void InitializeComponent()
		{
			this._components = new System.ComponentModel.Container();
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Name = "QuickDrawingsPropertiesEditorDialog";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			base.ClientSize = new System.Drawing.Size(511, 37);
		}

		public static QuickDrawingsPropertiesEditorDialog GlobalForm
		{
			get
			{
				// A modeless form is disposed when closed, and every toolbar button closes it, so
				// after a close the next access builds a fresh instance.
				if (QuickDrawingsPropertiesEditorDialog._globalForm == null || QuickDrawingsPropertiesEditorDialog._globalForm.IsDisposed)
				{
					QuickDrawingsPropertiesEditorDialog._globalForm = new QuickDrawingsPropertiesEditorDialog();
				}
				return QuickDrawingsPropertiesEditorDialog._globalForm;
			}
			set
			{
				QuickDrawingsPropertiesEditorDialog._globalForm = value;
			}
		}

		public static bool IsShown
		{
			get
			{
				// Unlike GlobalForm, this never creates an instance: with no form yet it reports
				// false.
				return QuickDrawingsPropertiesEditorDialog._globalForm != null && QuickDrawingsPropertiesEditorDialog._globalForm.Visible;
			}
		}

		public TickerChartChartControl Chart
		{
			get
			{
				return this._chart;
			}
			set
			{
				this._chart = value;
			}
		}

		public Control ParentControl
		{
			get
			{
				return this._parentControl;
			}
			set
			{
				this._parentControl = value;
			}
		}

		public BaseObject Drawing
		{
			get
			{
				return this._drawing;
			}
			set
			{
				// Assigning the same drawing again only re-reads its values into the editors. A
				// different drawing first drops the editors added for an earlier type, then goes
				// through LoadDrawingProperties, which adds editors for the new type.
				if (this._drawing == value)
				{
					this.RefershDrawingProperties();
					return;
				}
				this._drawing = value;
				base.Controls.Remove(picEditText);
				base.Controls.Remove(_previewTextControl);
				base.Controls.Remove(picEditStyle);
				base.Controls.Remove(_previewLineStyleControl);
				base.Controls.Remove(picEditFill);
				base.Controls.Remove(_previewFillControl);
				base.Controls.Remove(imgbtnSetAlert);
				this.LoadDrawingProperties();
			}
		}

		/// <summary>
		/// Order matters: InitDesigner creates the buttons, the theme colours are read next, and
		/// SetControlsDefaultProperties then copies the hover colours onto the buttons, so it must
		/// run after they are assigned.
		/// </summary>
		public QuickDrawingsPropertiesEditorDialog()
		{
			mouseDownPoint = Point.Empty;
			// Double buffering plus user painting keeps the toolbar from flickering while it is
			// dragged or refreshed.
			base.SetStyle(ControlStyles.DoubleBuffer, value: true);
			base.SetStyle(ControlStyles.UserPaint, value: true);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			base.SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
			this.InitializeComponent();
			this.InitDesigner();
			base.BackColor = Main.CurrentTheme.Chart_InChart_Toolbar_BackColor;
			borderColor = Main.CurrentTheme.Chart_InChart_Toolbar_BorderColor;
			borderColorDark = Main.CurrentTheme.Chart_InChart_Toolbar_Handle;
			hoverBorderColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BorderColor;
			hoverBackColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
			this.SetControlsDefaultProperties();
			this.DoubleClick += QuickDrawingsPropertiesEditorDialog_DoubleClick;
			this.Click += QuickDrawingsPropertiesEditorDialog_Click;
		}

		/// <summary>
		/// Builds every child control, but adds only the drag panel and five buttons to the form;
		/// the text, line and fill editors and the alert button are added per drawing in
		/// LoadDrawingProperties. The X positions set here are provisional, since
		/// UpadateControlsLocation reassigns them; the Y positions are kept.
		/// </summary>
		private void InitDesigner()
		{
			tmr = new System.Windows.Forms.Timer(_components);
			pnlAll = new System.Windows.Forms.Panel();
			imgbtnChangeSettings = new ImagedButton();
			imgbtnSetAlert = new ImagedButton();
			imgbtnCopyObject = new ImagedButton();
			imgbtnRemoveObject = new ImagedButton();
			imgbtnHideObject = new ImagedButton();
			imgbtnLockObject = new ImagedButton();
			this.SuspendLayout();
			tmr.Enabled = true;
			pnlAll.Location = new System.Drawing.Point(8, 6);
			pnlAll.Size = new System.Drawing.Size(17, 26);
			pnlAll.TabIndex = 1;
			// pnlAll is the drag grip: it paints dots, moves the form with the mouse, and shows a
			// hand cursor while hovered.
			pnlAll.Paint += AllPanel_Paint;
			pnlAll.MouseDown += PnlAll_MouseDown;
			pnlAll.MouseMove += PnlAll_MouseMove;
			pnlAll.MouseUp += PnlAll_MouseUp;
			pnlAll.PreviewKeyDown += PnlAll_PreviewKeyDown;
			pnlAll.MouseEnter += PnlAll_MouseEnter;
			pnlAll.MouseLeave += PnlAll_MouseLeave;
			picEditStyle = new System.Windows.Forms.PictureBox();
			picEditStyle.BackColor = System.Drawing.Color.Transparent;
			picEditStyle.CausesValidation = false;
			picEditStyle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			picEditStyle.Location = new System.Drawing.Point(pnlAll.Right + 3, 12);
			picEditStyle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			picEditStyle.Image = Main.CurrentTheme.Chart_InChart_Toolbar_EditPenImage;
			picEditStyle.Size = Main.CurrentTheme.Chart_InChart_Toolbar_EditPenImage.Size;
			_previewLineStyleControl = new PreviewLineSettingsControl();
			_previewLineStyleControl.ShowTransparency = true;
			_previewLineStyleControl.Location = new System.Drawing.Point(picEditStyle.Right + 3, 9);
			_previewLineStyleControl.PreviewLineSettingsChanged += PreviewLineSettingsControl_PreviewLineSettingsChanged;
			// Each editor and button forwards key presses to the parent control, so chart
			// shortcuts keep working while the toolbar has focus.
			_previewLineStyleControl.PreviewKeyDown += PnlAll_PreviewKeyDown;
			picEditFill = new System.Windows.Forms.PictureBox();
			picEditFill.BackColor = System.Drawing.Color.Transparent;
			picEditFill.CausesValidation = false;
			picEditFill.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			picEditFill.Location = new System.Drawing.Point(_previewLineStyleControl.Right + 5, 12);
			picEditFill.BorderStyle = System.Windows.Forms.BorderStyle.None;
			picEditFill.Image = Main.CurrentTheme.Chart_InChart_Toolbar_EditFillImage;
			picEditFill.Size = Main.CurrentTheme.Chart_InChart_Toolbar_EditFillImage.Size;
			_previewFillControl = new PreviewColorSettingsControl();
			_previewFillControl.Location = new System.Drawing.Point(picEditFill.Right + 3, 9);
			_previewFillControl.PreviewColorSettingsChanged += FillSettingsControl_PreviewColorSettingsChanged;
			_previewFillControl.PreviewKeyDown += PnlAll_PreviewKeyDown;
			picEditText = new System.Windows.Forms.PictureBox();
			picEditText.BackColor = System.Drawing.Color.Transparent;
			picEditText.CausesValidation = false;
			picEditText.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			picEditText.Location = new System.Drawing.Point(_previewFillControl.Right + 5, 14);
			picEditText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			picEditText.Image = Main.CurrentTheme.Chart_InChart_Toolbar_EditTextImage;
			picEditText.Size = Main.CurrentTheme.Chart_InChart_Toolbar_EditTextImage.Size;
			_previewTextControl = new PreviewColorSettingsControl();
			// Only text colour is edited, so the opacity slider is hidden here while the line
			// editor shows it.
			_previewTextControl.ShowTransparency = false;
			_previewTextControl.Location = new System.Drawing.Point(picEditText.Right + 3, 9);
			_previewTextControl.PreviewColorSettingsChanged += TextColorSettingsControl_PreviewColorSettingsChanged;
			_previewTextControl.PreviewKeyDown += PnlAll_PreviewKeyDown;
			imgbtnChangeSettings.BackColor = System.Drawing.Color.Empty;
			imgbtnChangeSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			imgbtnChangeSettings.HoverBackColor = System.Drawing.Color.Empty;
			imgbtnChangeSettings.HoverBorderColor = System.Drawing.Color.Empty;
			imgbtnChangeSettings.Location = new System.Drawing.Point(329, 6);
			imgbtnChangeSettings.Size = new System.Drawing.Size(30, 26);
			// The Tag string picks the action in PanlAll_Click: 1 settings, 6 alert, 2 duplicate,
			// 3 remove, 4 hide, 5 lock.
			imgbtnChangeSettings.Tag = "1";
			imgbtnChangeSettings.Click += PanlAll_Click;
			imgbtnChangeSettings.PreviewKeyDown += PnlAll_PreviewKeyDown;
			imgbtnSetAlert.BackColor = System.Drawing.Color.Empty;
			imgbtnSetAlert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			imgbtnSetAlert.HoverBackColor = System.Drawing.Color.Empty;
			imgbtnSetAlert.HoverBorderColor = System.Drawing.Color.Empty;
			imgbtnSetAlert.Location = new System.Drawing.Point(365, 6);
			imgbtnSetAlert.Size = new System.Drawing.Size(30, 26);
			imgbtnSetAlert.Tag = "6";
			imgbtnSetAlert.Click += PanlAll_Click;
			imgbtnSetAlert.PreviewKeyDown += PnlAll_PreviewKeyDown;
			imgbtnCopyObject.BackColor = System.Drawing.Color.Empty;
			imgbtnCopyObject.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			imgbtnCopyObject.HoverBackColor = System.Drawing.Color.Empty;
			imgbtnCopyObject.HoverBorderColor = System.Drawing.Color.Empty;
			imgbtnCopyObject.Location = new System.Drawing.Point(401, 6);
			imgbtnCopyObject.Size = new System.Drawing.Size(30, 26);
			imgbtnCopyObject.Tag = "2";
			imgbtnCopyObject.Click += PanlAll_Click;
			imgbtnCopyObject.PreviewKeyDown += PnlAll_PreviewKeyDown;
			imgbtnRemoveObject.BackColor = System.Drawing.Color.Empty;
			imgbtnRemoveObject.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			imgbtnRemoveObject.HoverBackColor = System.Drawing.Color.Empty;
			imgbtnRemoveObject.HoverBorderColor = System.Drawing.Color.Empty;
			imgbtnRemoveObject.Location = new System.Drawing.Point(437, 6);
			imgbtnRemoveObject.Size = new System.Drawing.Size(30, 26);
			imgbtnRemoveObject.Tag = "3";
			imgbtnRemoveObject.Click += PanlAll_Click;
			imgbtnRemoveObject.PreviewKeyDown += PnlAll_PreviewKeyDown;
			imgbtnHideObject.BackColor = System.Drawing.Color.Empty;
			imgbtnHideObject.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			imgbtnHideObject.HoverBackColor = System.Drawing.Color.Empty;
			imgbtnHideObject.HoverBorderColor = System.Drawing.Color.Empty;
			imgbtnHideObject.Location = new System.Drawing.Point(472, 6);
			imgbtnHideObject.Size = new System.Drawing.Size(30, 26);
			imgbtnHideObject.Tag = "4";
			imgbtnHideObject.Click += PanlAll_Click;
			imgbtnHideObject.PreviewKeyDown += PnlAll_PreviewKeyDown;
			imgbtnLockObject.BackColor = System.Drawing.Color.Empty;
			imgbtnLockObject.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			imgbtnLockObject.HoverBackColor = System.Drawing.Color.Empty;
			imgbtnLockObject.HoverBorderColor = System.Drawing.Color.Empty;
			imgbtnLockObject.Location = new System.Drawing.Point(508, 6);
			imgbtnLockObject.Size = new System.Drawing.Size(30, 26);
			imgbtnLockObject.Tag = "5";
			imgbtnLockObject.Click += PanlAll_Click;
			imgbtnLockObject.PreviewKeyDown += PnlAll_PreviewKeyDown;
			base.Controls.Add(pnlAll);
			base.Controls.Add(imgbtnChangeSettings);
			base.Controls.Add(imgbtnCopyObject);
			base.Controls.Add(imgbtnRemoveObject);
			base.Controls.Add(imgbtnHideObject);
			base.Controls.Add(imgbtnLockObject);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Double-clicking the form background dismisses the toolbar.
		/// </summary>
		private void QuickDrawingsPropertiesEditorDialog_DoubleClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private void QuickDrawingsPropertiesEditorDialog_Click(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		public void PnlAll_MouseDown(object sender, MouseEventArgs e)
		{
			mouseDownPoint = e.Location;
		}

		/// <summary>
		/// The offset of the cursor from the press point is added to the form position. Example:
		/// pressed at (5,10), cursor now at (8,7), so the form moves by (+3,-3). Because the panel
		/// moves with the form, the next event is again measured against the same press point. Only
		/// a left-button drag moves it.
		/// </summary>
		private void PnlAll_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				base.Location = new Point(base.Location.X + (int)(e.X - (double)mouseDownPoint.X), (int)(base.Location.Y + (double)e.Y - mouseDownPoint.Y));
			}
		}

		private void PnlAll_MouseUp(object sender, MouseEventArgs e)
		{
			// The dropped position is saved globally so Show reopens the toolbar there.
			mouseDownPoint = Point.Empty;
			clsChartGlobaleProperties.QuickDrawingEditToolbarLocation = base.Location;
		}

		/// <summary>
		/// Shared click handler for all six buttons. The toolbar is closed first, then the action
		/// for the sender's Tag runs on the chart or drawing held in the fields.
		/// </summary>
		private void PanlAll_Click(object sender, EventArgs e)
		{
			this.Close();
			Control control = (Control)sender;
			if (ConversionUtils.ToInt(ConversionUtils.ToString(control.Tag)) == 1)
			{
				this.Chart.TickerChartControl_TechnicalDrawings.ShowTechnicalDrawingsPropertiesWindow();
			}
			else if (ConversionUtils.ToInt(ConversionUtils.ToString(control.Tag)) == 2)
			{
				this.Chart.TickerChartControl_TechnicalDrawings.DuplicateSelectedTechnicalDrawing();
			}
			else if (ConversionUtils.ToInt(ConversionUtils.ToString(control.Tag)) == 3)
			{
				this.Chart.TickerChartControl_TechnicalDrawings.RemoveTechnicalDrawingObject();
			}
			else if (ConversionUtils.ToInt(ConversionUtils.ToString(control.Tag)) == 4)
			{
				// Hide and lock change only the drawing's state, so they skip the chart redraw
				// here and only raise the update callback.
				this.Chart.TickerChartControl_TechnicalDrawings.TechnicalDrawingsHideSelected();
				this.HandleUpdatingTechnicalDrawingProperties(needInvalidateChart: false);
			}
			else if (ConversionUtils.ToInt(ConversionUtils.ToString(control.Tag)) == 5)
			{
				this.Drawing.IsLocked = !this.Drawing.IsLocked;
				this.HandleUpdatingTechnicalDrawingProperties(needInvalidateChart: false);
			}
			else if (ConversionUtils.ToInt(ConversionUtils.ToString(control.Tag)) == 6)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.quick_drawings_toolbar_add_edit_trend_alert, "", "");
				this.Chart.TickerChartControl_TechnicalDrawings.TechnicalDrawingAddEditAlert();
			}
		}

		/// <summary>
		/// Redraws the chart unless told not to, then passes the current drawing to the
		/// TechnicalDrawingPropertiesUpdated callback; with no handler assigned the callback step
		/// does nothing.
		/// </summary>
		private void HandleUpdatingTechnicalDrawingProperties(bool needInvalidateChart = true)
		{
			if (needInvalidateChart)
			{
				this.Chart.ChartNeedRedraw();
			}
			this.TechnicalDrawingPropertiesUpdated?.Invoke(this._drawing);
		}

		/// <summary>
		/// Draws the grip as two columns of 2x2 squares at x=2 and x=6, one row every 4 pixels.
		/// With the panel's height of 26, rowCount is 6 and rows start at y=2, 6, 10, 14, 18 and
		/// 22.
		/// </summary>
		private void AllPanel_Paint(object sender, PaintEventArgs e)
		{
			int rowCount = (int)(this.pnlAll.Height / 4.0);
			int dotY = 2;
			for (int i = 1; i <= rowCount; i++)
			{
				using (SolidBrush solidBrush = new SolidBrush(borderColorDark))
				{
					e.Graphics.FillRectangle(solidBrush, new Rectangle(2, dotY, 2, 2));
					e.Graphics.FillRectangle(solidBrush, new Rectangle(6, dotY, 2, 2));
				}
				dotY += 4;
			}
		}

		private void PnlAll_MouseEnter(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void PnlAll_MouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Posts WM_KEYDOWN to the parent control with the key code as wParam and 1 as lParam,
		/// whose low word is the Win32 repeat count.
		/// </summary>
		private void PnlAll_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (this.ParentControl != null)
			{
				QuickDrawingsPropertiesEditorDialog.SendMessage(this.ParentControl.Handle, Win32Functions.clsWin32Flags.WM_KEYDOWN, (IntPtr)e.KeyValue, (IntPtr)1);
			}
		}

		/// <summary>
		/// Copies colour, width, dash pattern and opacity from the line editor into the drawing's
		/// LinePen, then redraws and notifies. Does nothing without a drawing or a LinePen
		/// property.
		/// </summary>
		private void PreviewLineSettingsControl_PreviewLineSettingsChanged()
		{
			if (this._drawing == null)
			{
				return;
			}
			PenMapper linePen = this.GetLinePen();
			if (linePen == null)
			{
				return;
			}
			linePen.Color = _previewLineStyleControl.Color;
			linePen.Width = _previewLineStyleControl.LineSize;
			DashStyle dashStyle = DashStyle.Solid;
			// Pattern index to DashStyle; this must mirror the reverse mapping in
			// LoadDrawingProperties and RefershDrawingProperties. An index outside 0 to 4 leaves
			// Solid.
			switch (_previewLineStyleControl.LinePattern)
			{
			case 0:
				dashStyle = DashStyle.Solid;
				break;
			case 1:
				dashStyle = DashStyle.Dash;
				break;
			case 2:
				dashStyle = DashStyle.Dot;
				break;
			case 3:
				dashStyle = DashStyle.DashDot;
				break;
			case 4:
				dashStyle = DashStyle.DashDotDot;
				break;
			}
			linePen.DashStyle = dashStyle;
			// Convert.ToByte throws OverflowException for an opacity outside 0 to 255.
			linePen.Alpha = Convert.ToByte(_previewLineStyleControl.ColorOpacity);
			this.HandleUpdatingTechnicalDrawingProperties();
		}

		/// <summary>
		/// Writes colour and opacity into the drawing's NewColor brush. The fill editor is only on
		/// the form when LoadDrawingProperties found a browsable NewColor property, which the cast
		/// here relies on.
		/// </summary>
		private void FillSettingsControl_PreviewColorSettingsChanged()
		{
			if (this._drawing == null)
			{
				return;
			}
			BrushMapper brushMapper = (BrushMapper)ObjectUtils.GetPropertyValue(this._drawing, "NewColor");
			brushMapper.Color = this._previewFillControl.Color;
			brushMapper.Alpha = Convert.ToByte(this._previewFillControl.ColorOpacity);
			this.HandleUpdatingTechnicalDrawingProperties();
		}

		/// <summary>
		/// Only the text brush colour is changed; the text editor has no opacity control.
		/// </summary>
		private void TextColorSettingsControl_PreviewColorSettingsChanged()
		{
			if (this._drawing == null)
			{
				return;
			}
			((FontMapper)ObjectUtils.GetPropertyValue(this._drawing, "Font")).TextBrush.Color = _previewTextControl.Color;
			this.HandleUpdatingTechnicalDrawingProperties();
		}

		/// <summary>
		/// Reads LinePen by reflection because BaseObject itself has no such member; returns null
		/// for drawing types without that property.
		/// </summary>
		private PenMapper GetLinePen()
		{
			Type type = this._drawing.GetType();
			if (type.GetProperty("LinePen") == null)
			{
				return null;
			}
			return (PenMapper)type.GetProperty("LinePen").GetValue(this._drawing);
		}

		/// <summary>
		/// Key presses on the form itself are forwarded the same way as those on its children.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (this.ParentControl != null)
			{
				QuickDrawingsPropertiesEditorDialog.SendMessage(this.ParentControl.Handle, Win32Functions.clsWin32Flags.WM_KEYDOWN, (IntPtr)e.KeyValue, (IntPtr)1);
			}
		}

		/// <summary>
		/// When the owning form loses activation, for example when the user switches to another
		/// window, the toolbar closes.
		/// </summary>
		private void LastParentForm_Deactivate(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// Returns focus to the owner form, normally the form Show passed to base.Show, so the
			// chart keeps keyboard input after the toolbar goes.
			if (base.Owner != null)
			{
				base.Owner.Focus();
			}
		}

		/// <summary>
		/// Painting is handed to DrawingUtils.paintMe with this form as the target.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		/// <summary>
		/// IPainter entry point: runs the standard form paint, then draws a one-pixel border in the
		/// theme border colour on the inner edge of the client area.
		/// </summary>
		public void DoPaintMe(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Pen pen = new Pen(borderColor))
			{
				e.Graphics.DrawRectangle(pen, 0, 0, base.Width - 1, base.Height - 1);
			}
		}

		/// <summary>
		/// Sets idle icons and the theme hover colours, which replace the empty hover colours set
		/// in InitDesigner.
		/// </summary>
		private void SetControlsDefaultProperties()
		{
			imgbtnChangeSettings.BackgroundImage_Idle = Main.CurrentTheme.Settings_Small;
			imgbtnSetAlert.BackgroundImage_Idle = Main.CurrentTheme.TrendAlert_16;
			imgbtnRemoveObject.BackgroundImage_Idle = Main.CurrentTheme.Chart_InChart_Toolbar_EraserIcon;
			imgbtnCopyObject.BackgroundImage_Idle = Main.CurrentTheme.Chart_InChart_Toolbar_DuplicateIcon;
			imgbtnLockObject.BackgroundImage_Idle = Main.CurrentTheme.Chart_InChartToolbar_LockObject;
			imgbtnHideObject.BackgroundImage_Idle = Main.CurrentTheme.Chart_ObjectTree_HideObject;
			imgbtnChangeSettings.HoverBackColor = hoverBackColor;
			imgbtnSetAlert.HoverBackColor = hoverBackColor;
			imgbtnRemoveObject.HoverBackColor = hoverBackColor;
			imgbtnCopyObject.HoverBackColor = hoverBackColor;
			imgbtnLockObject.HoverBackColor = hoverBackColor;
			imgbtnHideObject.HoverBackColor = hoverBackColor;
			imgbtnChangeSettings.HoverBorderColor = hoverBorderColor;
			imgbtnSetAlert.HoverBorderColor = hoverBorderColor;
			imgbtnRemoveObject.HoverBorderColor = hoverBorderColor;
			imgbtnCopyObject.HoverBorderColor = hoverBorderColor;
			imgbtnLockObject.HoverBorderColor = hoverBorderColor;
			imgbtnHideObject.HoverBorderColor = hoverBorderColor;
		}

		/// <summary>
		/// Returns the control point with the smallest Y, the one highest on screen, from the
		/// points given by ToPoints. The search starts at the chart control's bottom-right corner,
		/// so if no point lies above that bottom edge the corner itself is returned. Example:
		/// points (40,300) and (90,120) on a 500x400 chart give (90,120).
		/// </summary>
		private Point FindMinPoint(BaseObject obj)
		{
			PointF[] points = obj.ToPoints(obj.ControlPoints);
			PointF highest = new PointF(this.Chart.ChartWinControl1.Width, this.Chart.ChartWinControl1.Height);
			foreach (PointF point in points)
			{
				if (point.Y < highest.Y)
				{
					highest = point;
				}
			}
			return Point.Round(highest);
		}

		/// <summary>
		/// Adds editors for the properties the drawing's type has, fills them from the drawing,
		/// updates the hide and lock icons, then lays the row out. Reached from the Drawing setter
		/// after it has removed the previous type's editors.
		/// </summary>
		private void LoadDrawingProperties()
		{
			if (this._drawing == null)
			{
				return;
			}
			Type type = this._drawing.GetType();
			// The text editor needs a Font property, no TextShadowBrush property, and Font
			// browsable. A property without an explicit Browsable attribute counts as browsable,
			// because the attribute collection returns the attribute's default in that case.
			if (type.GetProperty("Font") != null && type.GetProperty("TextShadowBrush") == null && ((BrowsableAttribute)TypeDescriptor.GetProperties(type)["Font"].Attributes[typeof(BrowsableAttribute)]).Browsable)
			{
				base.Controls.Add(picEditText);
				base.Controls.Add(_previewTextControl);
				FontMapper font = (FontMapper)ObjectUtils.GetPropertyValue(this._drawing, "Font");
				_previewTextControl.Color = font.TextBrush.Color;
			}
			// The alert button appears only when a chart is set and the drawing allows alerts.
			if (this.Chart != null && this.Drawing.IsAllowedToHaveAlert)
			{
				base.Controls.Add(this.imgbtnSetAlert);
			}
			PenMapper linePen = this.GetLinePen();
			if (linePen != null && ((BrowsableAttribute)TypeDescriptor.GetProperties(type)["LinePen"].Attributes[typeof(BrowsableAttribute)]).Browsable)
			{
				base.Controls.Add(picEditStyle);
				base.Controls.Add(_previewLineStyleControl);
				// A hidden pen leaves the line editor visible but disabled; likewise the fill
				// editor below is disabled unless the brush style is Solid.
				_previewLineStyleControl.Enabled = !linePen.HidePen;
				_previewLineStyleControl.Color = linePen.Color;
				_previewLineStyleControl.ColorOpacity = linePen.Alpha;
				_previewLineStyleControl.LineSize = linePen.Width;
				int linePattern = 0;
				// DashStyle to pattern index; Custom or any other style shows as 0, solid.
				switch (linePen.DashStyle)
				{
				case DashStyle.Solid:
					linePattern = 0;
					break;
				case DashStyle.Dash:
					linePattern = 1;
					break;
				case DashStyle.Dot:
					linePattern = 2;
					break;
				case DashStyle.DashDot:
					linePattern = 3;
					break;
				case DashStyle.DashDotDot:
					linePattern = 4;
					break;
				}
				_previewLineStyleControl.LinePattern = linePattern;
			}
			if (type.GetProperty("NewColor") != null && ((BrowsableAttribute)TypeDescriptor.GetProperties(type)["NewColor"].Attributes[typeof(BrowsableAttribute)]).Browsable)
			{
				base.Controls.Add(picEditFill);
				base.Controls.Add(_previewFillControl);
				BrushMapper brushMapper = (BrushMapper)ObjectUtils.GetPropertyValue(this._drawing, "NewColor");
				_previewFillControl.Enabled = brushMapper.BrushStyle == BrushMapperStyle.Solid;
				_previewFillControl.Color = brushMapper.Color;
				_previewFillControl.ColorOpacity = brushMapper.Alpha;
			}
			// Buttons take the form's background so they blend into the toolbar when not hovered.
			imgbtnChangeSettings.BackColor = this.BackColor;
			imgbtnSetAlert.BackColor = this.BackColor;
			imgbtnCopyObject.BackColor = this.BackColor;
			imgbtnRemoveObject.BackColor = this.BackColor;
			imgbtnLockObject.BackColor = this.BackColor;
			imgbtnHideObject.BackColor = this.BackColor;
			// Hide and lock icons reflect the drawing's current Visible and IsLocked state.
			imgbtnHideObject.BackgroundImage_Idle = (this.Drawing.Visible ? Main.CurrentTheme.Chart_InChartToolbar_ShowObject : Main.CurrentTheme.Chart_InChartToolbar_HideObject);
			imgbtnLockObject.BackgroundImage_Idle = (this.Drawing.IsLocked ? Main.CurrentTheme.Chart_InChartToolbar_LockObject : Main.CurrentTheme.Chart_InChartToolbar_UnLockObject);
			this.UpadateControlsLocation();
		}

		/// <summary>
		/// Re-reads values for the same drawing into the editors already on the form, using
		/// Controls.Contains to know which ones LoadDrawingProperties added. It does not add or
		/// remove editors or relayout, then Refresh repaints synchronously.
		/// </summary>
		private void RefershDrawingProperties()
		{
			if (base.Controls.Contains(_previewTextControl))
			{
				FontMapper fontMapper = (FontMapper)ObjectUtils.GetPropertyValue(this._drawing, "Font");
				_previewTextControl.Color = fontMapper.TextBrush.Color;
			}
			if (base.Controls.Contains(_previewLineStyleControl))
			{
				PenMapper linePen = this.GetLinePen();
				if (linePen == null)
				{
					// Returning here also skips the fill, icon and Refresh steps below.
					return;
				}
				_previewLineStyleControl.Color = linePen.Color;
				_previewLineStyleControl.ColorOpacity = linePen.Alpha;
				_previewLineStyleControl.LineSize = linePen.Width;
				int linePattern = 0;
				switch (linePen.DashStyle)
				{
				case DashStyle.Solid:
					linePattern = 0;
					break;
				case DashStyle.Dash:
					linePattern = 1;
					break;
				case DashStyle.Dot:
					linePattern = 2;
					break;
				case DashStyle.DashDot:
					linePattern = 3;
					break;
				case DashStyle.DashDotDot:
					linePattern = 4;
					break;
				}
				_previewLineStyleControl.LinePattern = linePattern;
			}
			if (base.Controls.Contains(_previewFillControl))
			{
				BrushMapper brushMapper = (BrushMapper)ObjectUtils.GetPropertyValue(this._drawing, "NewColor");
				_previewFillControl.Color = brushMapper.Color;
				_previewFillControl.ColorOpacity = brushMapper.Alpha;
			}
			imgbtnHideObject.BackgroundImage_Idle = (this.Drawing.Visible ? Main.CurrentTheme.Chart_InChartToolbar_ShowObject : Main.CurrentTheme.Chart_InChartToolbar_HideObject);
			imgbtnLockObject.BackgroundImage_Idle = (this.Drawing.IsLocked ? Main.CurrentTheme.Chart_InChartToolbar_LockObject : Main.CurrentTheme.Chart_InChartToolbar_UnLockObject);
			this.Refresh();
		}

		/// <summary>
		/// Places each control that is on the form one after another from the grip's right edge,
		/// skipping absent ones, with gaps of 8 after editors and 6 after buttons. Example with no
		/// editors or alert: start 8+17+2=27, settings at 27, copy 63, remove 99, hide 135, lock
		/// 171, width 171+30+6=207.
		/// </summary>
		private void UpadateControlsLocation()
		{
			int nextX = pnlAll.Location.X + pnlAll.Width + 2;
			Control control = _previewTextControl;
			if (base.Controls.Contains(control))
			{
				picEditText.Location = new Point(nextX, picEditText.Location.Y);
				control.Location = new Point(picEditText.Right + 3, control.Location.Y);
				nextX = control.Location.X + control.Width + 8;
			}
			control = _previewLineStyleControl;
			if (base.Controls.Contains(control))
			{
				picEditStyle.Location = new Point(nextX, picEditStyle.Location.Y);
				control.Location = new Point(picEditStyle.Right + 3, control.Location.Y);
				nextX = control.Location.X + control.Width + 8;
			}
			control = _previewFillControl;
			if (base.Controls.Contains(control))
			{
				picEditFill.Location = new Point(nextX, picEditFill.Location.Y);
				control.Location = new Point(picEditFill.Right + 3, control.Location.Y);
				nextX = control.Location.X + control.Width + 6;
			}
			control = imgbtnChangeSettings;
			if (base.Controls.Contains(control))
			{
				control.Location = new Point(nextX, control.Location.Y);
				nextX = control.Location.X + control.Width + 6;
			}
			control = imgbtnSetAlert;
			if (base.Controls.Contains(control))
			{
				control.Location = new Point(nextX, control.Location.Y);
				nextX = control.Location.X + control.Width + 6;
			}
			control = imgbtnCopyObject;
			if (base.Controls.Contains(control))
			{
				control.Location = new Point(nextX, control.Location.Y);
				nextX = control.Location.X + control.Width + 6;
			}
			control = imgbtnRemoveObject;
			if (base.Controls.Contains(control))
			{
				control.Location = new Point(nextX, control.Location.Y);
				nextX = control.Location.X + control.Width + 6;
			}
			control = imgbtnHideObject;
			if (base.Controls.Contains(control))
			{
				control.Location = new Point(nextX, control.Location.Y);
				nextX = control.Location.X + control.Width + 6;
			}
			control = imgbtnLockObject;
			if (base.Controls.Contains(control))
			{
				control.Location = new Point(nextX, control.Location.Y);
				nextX = control.Location.X + control.Width + 6;
			}
			// The width is taken from the lock button, so it must stay the last control in the
			// row.
			base.Width = this.imgbtnLockObject.Location.X + this.imgbtnLockObject.Width + 6;
			// Keeps the toolbar inside the parent control's screen rectangle with a 6 pixel
			// margin. Right and bottom are checked before left and top, so when the toolbar is
			// larger than the parent the left and top edges win.
			if (this.ParentControl != null)
			{
				Rectangle parentBounds = this.ParentControl.RectangleToScreen(this.ParentControl.ClientRectangle);
				if (base.Location.X + base.Width > parentBounds.Right)
				{
					base.Location = new Point(parentBounds.Right - base.Width - 6, base.Location.Y);
				}
				if (base.Location.Y + base.Height > parentBounds.Bottom)
				{
					base.Location = new Point(base.Location.X, parentBounds.Bottom - base.Height - 6);
				}
				if (base.Location.X <= parentBounds.X)
				{
					base.Location = new Point(parentBounds.X + 6, base.Location.Y);
				}
				if (base.Location.Y <= parentBounds.Y)
				{
					base.Location = new Point(base.Location.X, parentBounds.Y + 6);
				}
			}
		}

		public new void Show()
		{
			// A saved position that is on no current screen, such as after a monitor was removed,
			// is dropped so a position is computed afresh.
			if (!ValidatorUtils.IsPointVisibleOnAllScreens(clsChartGlobaleProperties.QuickDrawingEditToolbarLocation))
			{
				clsChartGlobaleProperties.QuickDrawingEditToolbarLocation = Point.Empty;
			}
			if (clsChartGlobaleProperties.QuickDrawingEditToolbarLocation.IsEmpty)
			{
				// Puts the toolbar 10 pixels above the drawing's topmost point, in chart
				// coordinates before the screen conversion. Example: topmost point (200,120) and
				// height 37 give (200,73).
				Point point = this.FindMinPoint(this._drawing);
				point = new Point(point.X, point.Y - this.Height - 10);
				point = this.Chart.PointToScreen(point);
				Screen screen = Screen.FromControl(Chart);
				if (point.X + this.Width > screen.Bounds.X + screen.Bounds.Width)
				{
					// These checks are done against screen bounds after the point is converted to
					// screen coordinates with PointToScreen.
					point = new Point(screen.Bounds.X + screen.Bounds.Width - this.Width - 30, point.Y);
				}
				if (point.Y + this.Height > screen.Bounds.Y + screen.Bounds.Height)
				{
					point = new Point(point.X, screen.Bounds.Y + screen.Bounds.Height - this.Height - 40);
				}
				base.Location = point;
			}
			else
			{
				base.Location = clsChartGlobaleProperties.QuickDrawingEditToolbarLocation;
			}
			// beginUpdate and endUpdate from DrawingUtils wrap the showing of the form.
			DrawingUtils.beginUpdate(this);
			// Shows only when there is a parent control with a form and the toolbar is not already
			// visible. The parent's form becomes the owner, and its Deactivate event is hooked so
			// the toolbar closes with it.
			if (this.ParentControl != null && !this.Visible)
			{
				lastParentForm = this.ParentControl.FindForm();
				if (lastParentForm == null)
				{
					return;
				}
				lastParentForm.Deactivate += LastParentForm_Deactivate;
				base.Show(this.ParentControl.FindForm());
			}
			DrawingUtils.endUpdate(this);
		}

		/// <summary>
		/// Hides Form.Close so the Deactivate handler is removed from the parent form before
		/// closing; otherwise the handler would stay attached to that form and keep calling Close
		/// on this toolbar.
		/// </summary>
		public new void Close()
		{
			if (lastParentForm != null)
			{
				lastParentForm.Deactivate -= LastParentForm_Deactivate;
			}
			base.Close();
		}

		public void PostHide()
		{
			this.Close();
		}

		/// <summary>
		/// The parent argument is ignored; Show uses ParentControl instead.
		/// </summary>
		public void PostShow(Control parent)
		{
			this.Show();
		}

		/// <summary>
		/// ReShow, OnSchedule and ReInvalidate have empty bodies here, so these interface calls
		/// have no effect on the toolbar.
		/// </summary>
		public void ReShow()
		{
		}

		public void OnSchedule()
		{
		}

		public void ReInvalidate()
		{
		}

		/// <summary>
		/// Constant value 2 reported through the synchronizer interface.
		/// </summary>
		public int Priority
		{
			get
			{
				return 2;
			}
		}
	}
}
