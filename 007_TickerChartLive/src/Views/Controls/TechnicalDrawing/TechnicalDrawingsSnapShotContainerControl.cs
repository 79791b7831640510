/*
 * A row that shows one TDSnapShot: a thumbnail image, a label built from its creation date,
 * interval and period labels, and Apply and Remove buttons. InitDesigner builds the child controls
 * in code at fixed coordinates inside a panel that fills the control. LoadSnapShot then fills in
 * the texts and images and mirrors the panel when Arabic is on. The buttons only raise
 * ApplyRequested or RemoveRequested with this control as sender, so the owner can read SnapShot
 * and act on it. The panel's Paint handler draws a separator along the bottom.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.SnapShots;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.TechnicalDrawing
{
public class TechnicalDrawingsSnapShotContainerControl : UserControl
{
/// <summary>
/// Unlike the selector control's event, these add and remove accessors do a plain read-modify-write
/// with no CompareExchange retry.
/// </summary>
private EventHandler m_RemoveRequested;

private EventHandler m_ApplyRequested;

private TDSnapShot m_SnapShot;

private FenvoVo.CustomControls.MirroredPanel mpnl_TDSnapShot;

private FenvoVo.CustomControls.CustomLabel lbl_Name;

private FenvoVo.CustomControls.CustomButton.CustomButton mbtn_Apply;

private FenvoVo.CustomControls.CustomButton.CustomButton mbtn_Remove;

private FenvoVo.CustomControls.CustomLabel lbl_Interval;

private FenvoVo.CustomControls.CustomLabel lbl_Period;

private PictureBox mPb_TDSnapShot;

private IContainer components;

public event EventHandler RemoveRequested
{
	add
	{
		this.m_RemoveRequested = (EventHandler)Delegate.Combine(this.m_RemoveRequested, value);
	}
	remove
	{
		this.m_RemoveRequested = (EventHandler)Delegate.Remove(this.m_RemoveRequested, value);
	}
}

public event EventHandler ApplyRequested
{
	add
	{
		this.m_ApplyRequested = (EventHandler)Delegate.Combine(this.m_ApplyRequested, value);
	}
	remove
	{
		this.m_ApplyRequested = (EventHandler)Delegate.Remove(this.m_ApplyRequested, value);
	}
}

/// <summary>
/// Assigning SnapShot only stores it; LoadSnapShot is the path that both stores the snapshot and
/// refreshes the labels and image.
/// </summary>
public TDSnapShot SnapShot
{
	get
	{
		return this.m_SnapShot;
	}
	set
	{
		this.m_SnapShot = value;
	}
}

public TechnicalDrawingsSnapShotContainerControl()
{
	InitializeComponent();
	// InitializeComponent runs first, so components and the 690×165 size exist before the children
	// are created and docked.
	InitDesigner();
}

private void InitDesigner()
{
	mpnl_TDSnapShot = new FenvoVo.CustomControls.MirroredPanel();
	mpnl_TDSnapShot.Paint += MirroredPanel1_Paint;
	lbl_Name = new FenvoVo.CustomControls.CustomLabel();
	lbl_Interval = new FenvoVo.CustomControls.CustomLabel();
	lbl_Period = new FenvoVo.CustomControls.CustomLabel();
	mbtn_Apply = new FenvoVo.CustomControls.CustomButton.CustomButton();
	mbtn_Apply.Click += BtnApply_Click;
	mbtn_Remove = new FenvoVo.CustomControls.CustomButton.CustomButton();
	mbtn_Remove.Click += BtnRemove_Click;
	mPb_TDSnapShot = new PictureBox();
	// The SuspendLayout and BeginInit calls are paired with ResumeLayout and EndInit at the end,
	// so layout runs once after every child is configured.
	mpnl_TDSnapShot.SuspendLayout();
	((ISupportInitialize)mPb_TDSnapShot).BeginInit();
	SuspendLayout();
	lbl_Name.AutoSize = true;
	lbl_Name.BackColor = Color.Transparent;
	lbl_Name.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
	lbl_Name.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingsSnapshot_ForeColor;
	lbl_Name.Location = new Point(15, 30);
	lbl_Name.Size = new Size(165, 18);
	lbl_Interval.AutoSize = true;
	lbl_Interval.BackColor = Color.Transparent;
	lbl_Interval.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
	lbl_Interval.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingsSnapshot_ForeColor;
	lbl_Interval.Location = new Point(15, 73);
	lbl_Interval.Size = new Size(57, 18);
	lbl_Period.AutoSize = true;
	lbl_Period.BackColor = Color.Transparent;
	lbl_Period.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
	lbl_Period.LabelForeColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingsSnapshot_ForeColor;
	lbl_Period.Location = new Point(150, 73);
	lbl_Period.Size = new Size(54, 18);
	// This text is only a first value; LoadSnapShot overwrites it.
	mbtn_Apply.Text = etxtTranslation.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 912918201);
	mbtn_Apply.Location = new Point(15, 113);
	mbtn_Apply.Size = new Size(107, 25);
	mbtn_Remove.Location = new Point(150, 113);
	mbtn_Remove.Size = new Size(107, 25);
	mPb_TDSnapShot.BackColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorIdle;
	mPb_TDSnapShot.BackgroundImageLayout = ImageLayout.None;
	// The picture box starts at x 340 and is 350 wide, ending at the control's 690 width.
	// CenterImage does not scale, so a thumbnail larger than 350×150 is cropped around its centre.
	mPb_TDSnapShot.Location = new Point(340, 2);
	mPb_TDSnapShot.Size = new Size(350, 150);
	mPb_TDSnapShot.TabStop = false;
	mPb_TDSnapShot.SizeMode = PictureBoxSizeMode.CenterImage;
	mpnl_TDSnapShot.BackColor = Color.Transparent;
	// Dock Fill makes the panel track the control's size; the Location and Size set below only
	// hold until docking lays it out.
	mpnl_TDSnapShot.Dock = DockStyle.Fill;
	mpnl_TDSnapShot.Location = new Point(0, 0);
	mpnl_TDSnapShot.Size = new Size(690, 165);
	mpnl_TDSnapShot.Controls.Add(lbl_Name);
	mpnl_TDSnapShot.Controls.Add(lbl_Interval);
	mpnl_TDSnapShot.Controls.Add(lbl_Period);
	mpnl_TDSnapShot.Controls.Add(mbtn_Apply);
	mpnl_TDSnapShot.Controls.Add(mbtn_Remove);
	mpnl_TDSnapShot.Controls.Add(mPb_TDSnapShot);
	base.Controls.Add(mpnl_TDSnapShot);
	mpnl_TDSnapShot.ResumeLayout(performLayout: false);
	mpnl_TDSnapShot.PerformLayout();
	((ISupportInitialize)mPb_TDSnapShot).EndInit();
	ResumeLayout(performLayout: false);
}

private void MirroredPanel1_Paint(object sender, PaintEventArgs e)
{
	// Uses the UserControl's own Height and Width, which match the panel's because the panel is
	// docked to fill. Example: height 165 puts the line at y 163.
	int lineY = base.Height - 2;
	using (Pen p = new Pen(ObtaRia.Main.CurrentTheme.TechnicalDrawingsSnapshotContainer_SeparatorColor))
	{
		e.Graphics.DrawLine(p, new Point(0, lineY), new Point(base.Width, lineY));
	}
}

private void BtnRemove_Click(object sender, EventArgs e)
{
	if (this.m_RemoveRequested != null)
	{
		// The sender is this control, not the button, so a handler can cast it and read SnapShot.
		this.m_RemoveRequested(this, new EventArgs());
	}
}

private void BtnApply_Click(object sender, EventArgs e)
{
	if (this.m_ApplyRequested != null)
	{
		this.m_ApplyRequested(this, new EventArgs());
	}
}

public void LoadSnapShot(TDSnapShot snapShot)
{
	// The snapshot is stored before parsing, so if parsing throws, m_SnapShot already holds the
	// new snapshot while the labels still show the previous one.
	m_SnapShot = snapShot;
	// Enum.Parse accepts a member name or a numeric string. It throws ArgumentNullException on a
	// null string and ArgumentException on an empty or unknown one.
	EnumIntervals tmpInterval = (EnumIntervals)Enum.Parse(typeof(EnumIntervals), snapShot.Interval);
	EnumPeriods tmpPeriod = (EnumPeriods)Enum.Parse(typeof(EnumPeriods), snapShot.Period);
	mPb_TDSnapShot.Image = snapShot.SnapShotThumb;
	// The format string comes from the translation layer; its two arguments are CreationDate
	// rendered with two different format strings.
	lbl_Name.Text = string.Format(TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(590435108 ^ -334067700 ^ -819483958), 4), Common.ConversionUtils.ToString(snapShot.CreationDate, etxtTranslation.tE1kD1vbB(-2119370360 ^ -2119331946)), Common.ConversionUtils.ToString(snapShot.CreationDate, etxtTranslation.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402024692)));
	// Each label is a translated prefix followed by the translated value, so an unmapped value
	// leaves only the prefix.
	lbl_Interval.Text = TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-176059267 << 3 ^ -1408495094), 7) + GetIntervalTextTranslate(tmpInterval, snapShot.IntervalRepeat);
	lbl_Period.Text = TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251885111), 8) + GetPeriodTextTranslate(tmpPeriod);
	mbtn_Apply.Text = TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(834744009 ^ 834756395), 5);
	mbtn_Apply.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_MyDrawings_TickIcon;
	mbtn_Remove.Text = TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(20027011 ^ -45226763 ^ -58981484), 6);
	mbtn_Remove.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_MyDrawings_Remove;
	if (Common.GlobalFlags.IsArabic)
	{
		mpnl_TDSnapShot.Mirror(true);
	}
}

/// <summary>
/// Maps each period to its translated text through a separate switch case; any period not listed
/// returns an empty string.
/// </summary>
private string GetPeriodTextTranslate(EnumPeriods tmpPeriod)
{
	switch (tmpPeriod)
	{
	case EnumPeriods.OneDay:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(603723631 << 2 ^ -1880095076), 104);
	case EnumPeriods.TwoDays:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-390272926 ^ -390286526), 105);
	case EnumPeriods.ThreeDays:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-1253007126 ^ -1252983862), 106);
	case EnumPeriods.FourDays:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571018942), 107);
	case EnumPeriods.FiveDays:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(1078490029 << 6 ^ 303870048), 108);
	case EnumPeriods.SixDays:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-235736382 ^ -235755038), 109);
	case EnumPeriods.OneWeek:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-176059267 << 3 ^ -1408485176), 110);
	case EnumPeriods.OneWeekAndOneDay:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289619185), 111);
	case EnumPeriods.OneWeekAndTwoDays:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-553394129 ^ -553403633), 112);
	case EnumPeriods.TwoWeeks:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(473488126 ^ 473465310), 114);
	case EnumPeriods.OneWeekAndThreeDays:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-825697843 >> 3 ^ -103202791), 113);
	case EnumPeriods.OneWeekAndFourDays:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097147942), 115);
	case EnumPeriods.TwoWeeksAndThreeDays:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(1190242219 ^ 1190263947), 116);
	case EnumPeriods.OneMonth:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-100347620 << 5 ^ 1083865248), 117);
	case EnumPeriods.ThreeMonths:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(2102383723 ^ 2102366027), 213);
	case EnumPeriods.OneYear:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-176059267 << 3 ^ -1408485176), 279);
	case EnumPeriods.MaxPeriod:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(896650702 ^ 896636654), 118);
	case EnumPeriods.TwoYears:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-553394129 ^ -553403633), 321);
	default:
		return "";
	}
}

/// <summary>
/// For Minutes, repeats of 1, 5, 10, 15, 20, 30, 45 and 60 each have their own translated text, and
/// other repeats are built at the default branch. The other intervals ignore intervalRepeat, and
/// unknown intervals return an empty string.
/// </summary>
private string GetIntervalTextTranslate(EnumIntervals tmpInterval, int intervalRepeat)
{
	switch (tmpInterval)
	{
	case EnumIntervals.Minutes:
		switch (intervalRepeat)
		{
		case 1:
			return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-370388556 ^ -370406764), 95);
		case 5:
			return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(240627106 ^ 240645762), 96);
		case 10:
			return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089816007), 97);
		case 15:
			return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(1163703703 ^ 1163718327), 98);
		case 20:
			return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-480494090 ^ -480483626), 212);
		case 30:
			return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097147942), 99);
		case 45:
			return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(~1263060976 ^ -1263049937), 214);
		case 60:
			return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-407308164 ^ -407329956), 100);
		default:
			// Example: a repeat of 3 composes the translated base text, a string, "3" from
			// ConversionUtils.ToString, and a closing string.
			return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765360888), 95) + etxtTranslation.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484741354) + Common.ConversionUtils.ToString(intervalRepeat) + etxtTranslation.tE1kD1vbB(886195031 ^ 886256993);
		}
	case EnumIntervals.Hours:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097147942), 101);
	case EnumIntervals.HalfADay:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(1384818230 ^ 1384840470), 102);
	case EnumIntervals.Day:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-1639008251 << 6 ^ -1817290144), 103);
	case EnumIntervals.Week:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(1261907622 >> 6 ^ 19695514), 175);
	case EnumIntervals.Month:
		return TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(791952941 ^ 791962893), 133);
	default:
		return "";
	}
}

/// <summary>
/// Child controls sit in the Controls collection, which base.Dispose disposes; components only
/// covers the designer container.
/// </summary>
protected override void Dispose(bool disposing)
{
	if (disposing && components != null)
	{
		components.Dispose();
	}
	base.Dispose(disposing);
}

/// <summary>
/// This size matches the panel's initial size and the right edge of the picture box.
/// </summary>
private void InitializeComponent()
{
	components = new System.ComponentModel.Container();
	AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	BackColor = System.Drawing.Color.Transparent;
	Name = etxtTranslation.tE1kD1vbB(unchecked(-(-169260964)) ^ 169329050);
	base.Size = new System.Drawing.Size(690, 165);
}
}
}
