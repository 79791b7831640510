/*
 * Lets the user edit a text-type chart drawing through a borderless window, changing the drawing
 * on the chart as each control changes. The constructor first takes a snapshot of the drawing,
 * then builds the header, body and footer panels in code and fills the controls from the drawing's
 * current values. Each control handler writes straight into the drawing, then calls ObjectUpdated,
 * which raises TechnicalDrawingPropertiesUpdated and asks the chart to redraw. The mIsLoading flag
 * stops these handlers while the controls are being filled. Cancel, the close button and PostHide
 * copy the snapshot back. OK keeps the edits and can also store them as defaults for new drawings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using FontMapper = RalreVel.TickerDrawing.TechnicalDrawing.FontMapper;
using FormTextHelper = ChartControl4.FormTextLocalizer;
using RalreVel.TickerDrawing.TechnicalDrawing;
using ServerLogger = Common.ServerLogger;

namespace ChartControl4{
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="class"]/*' />
public class TextObjectPropertiesDialog : Form, ChartControl4.Syncroizer.ISyncronizable, Common.IPainter{
/// <summary>
/// Container for designer-style components. Dispose releases it only when it is not null.
/// </summary>
private System.ComponentModel.Container components = null;
/// <summary>
/// Theme font mapper. The Font override reads from it, so the constructor assigns it before any
/// other step.
/// </summary>
private Common.FontMapper customFont = null;
private TickerChartChartControl mChartControl = null;
/// <summary>
/// The drawing being edited. Handlers change it in place, so the chart shows each edit before OK is
/// pressed.
/// </summary>
private BaseObject mCurrentObject = null;
/// <summary>
/// Snapshot of the drawing at the time the dialog opened. It has the same runtime type, and Cancel
/// copies it back into mCurrentObject.
/// </summary>
private TickerTextBase mOriginalObject = null;
private Image mCloseImage = null;
/// <summary>
/// Starts true so that the handlers fired while controls get their first Checked, Color, Value,
/// SelectedIndex or Text return at once. Without it, filling the form would write back into the
/// drawing and redraw the chart.
/// </summary>
private bool mIsLoading = true;
private System.Windows.Forms.Panel PnlHeader;
private cntrl_PanleEx PnlContainer;
private cntrl_PanleEx PnlFooter;
private FenvoVo.CustomControls.CustomLabel LblTitle;
private System.Windows.Forms.Panel BtnCloseForm;
private FenvoVo.CustomControls.CustomButton.CustomButton BtnRestoreDrawingDefautls;
private FenvoVo.CustomControls.ChartDrawingProperty.ChooseColorIconControl ChooseTextColor;
private FenvoVo.CustomControls.CustomButton.CustomButton BtnBoldText;
private FenvoVo.CustomControls.CustomButton.CustomButton BtnItalicText;
private FenvoVo.CustomControls.CustomNumericUpDown NumFontSize;
private FenvoVo.CustomControls.CustomButton.CustomButton BtnTextFont;
private System.Windows.Forms.TextBox TxtUserText;
private FenvoVo.CustomControls.CustomCheckBox ChkBackgroundColor;
private FenvoVo.CustomControls.ChartDrawingProperty.ChooseColorIconControl ChooseBackgroundColor;
private FenvoVo.CustomControls.ChartDrawingProperty.TransparncyTrackBar ChooseBackgroundTransparncyTrackBar;
private FenvoVo.CustomControls.CustomCheckBox ChkBorder;
private FenvoVo.CustomControls.ChartDrawingProperty.ChooseColorIconControl ChooseBorderColor;
private FenvoVo.CustomControls.CustomLabel LblTxtDirection;
private FenvoVo.CustomControls.ComboBox.CustomComboBox CmboTxtDirection;
private FenvoVo.CustomControls.CustomLabel LblTxtAlignement;
private FenvoVo.CustomControls.ComboBox.CustomComboBox CmboTxtAlignement;
private FenvoVo.CustomControls.CustomLabel LblBorderShape;
private FenvoVo.CustomControls.ComboBox.CustomComboBox CmboBorderShape;
private FenvoVo.CustomControls.CustomLabel LblApplyOn;
private FenvoVo.CustomControls.ComboBox.CustomComboBox CmboApplySettingsOn;
private FenvoVo.CustomControls.CustomButton.CustomButton BtnOk;
private FenvoVo.CustomControls.CustomButton.CustomButton BtnCancel;
/// <summary>
/// Where the left button was pressed, in the coordinates of the header or title control that raised
/// the event. Dragging uses it as the grab offset.
/// </summary>
private System.Drawing.Point mMouseDownPoint = System.Drawing.Point.Empty;
/// <summary>
/// Picks between the dimmed and the full close image in BtnCloseForm_Paint.
/// </summary>
private bool mIsMouseOverClose;
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="EventHandlers"]/Method[@name="TechnicalDrawingPropertiesUpdatedEventHandler"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="EventHandlers"]/Method[@name="TechnicalDrawingPropertiesUpdatedEventHandler"]/Docs/*' />
public delegate void TechnicalDrawingPropertiesUpdatedEventHandler(BaseObject updatedObject);
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="Event"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="Event"]/Docs/*' />
public TechnicalDrawingPropertiesUpdatedEventHandler TechnicalDrawingPropertiesUpdated;
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="Dispose"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="Dispose"]/Docs/*' />
protected override void Dispose(bool disposing){
// The container is disposed only on an explicit dispose and only when it exists. The finally block
// still runs base.Dispose if that call throws.
try{
if(disposing&&components!=null)
{
components.Dispose();
}
}
finally{
base.Dispose(disposing);
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitializeComponent"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitializeComponent"]/Docs/*' />
private void InitializeComponent(){
AutoScaleMode=AutoScaleMode.None;
this.BackColor=System.Drawing.Color.FromArgb(48,48,48);
BackgroundImageLayout=ImageLayout.None;
ClientSize=new Size(479,512);
FormBorderStyle=FormBorderStyle.None;
Name="TextObjectPropertiesDialog";
ShowIcon=false;
ShowInTaskbar=false;
StartPosition=FormStartPosition.CenterScreen;
Text="Text Properties";
}
/// <summary>
/// WinForms reads this when it creates the window handle. The base parameters are kept and one
/// extra class-style bit is ORed in, so no existing style is lost.
/// </summary>
protected override CreateParams CreateParams{
get{
CreateParams cp=base.CreateParams;
//To fix the drop shadow bug when loading form
cp.ClassStyle=cp.ClassStyle|0x00020000;
return cp;
}
}
/// <summary>
/// The getter always returns the theme font from customFont and ignores base.Font. A value assigned
/// through the setter therefore reaches the base class but is not what the getter gives back.
/// </summary>
public override System.Drawing.Font Font{
get{
return customFont.Font;
}
set{
base.Font=value;
}
}
/// <summary>
/// The order matters. The snapshot is taken before any control exists. InitDesigner reads
/// mCurrentObject to fill its controls. SetControlsText and UpdateLayout need the controls
/// InitDesigner creates. The theme colours set after InitializeComponent replace the fixed
/// BackColor it assigns.
/// </summary>
public TextObjectPropertiesDialog(TickerChartChartControl chartControl,TickerTextBase curObject){
customFont=ObtaRia.Main.CurrentTheme.SmallFont;
mCurrentObject=curObject;
// Activator.CreateInstance needs a public parameterless constructor on the drawing's runtime type.
// Without one it throws, and the dialog cannot be built.
mOriginalObject=(TickerTextBase)Activator.CreateInstance(curObject.GetType());
// CopyObject copies only the line pen, Text, text alignment, text colour and alpha, the font and
// the background brush. DirectionLtr and BorderShapeRectangle are not part of the snapshot.
CopyObject((TickerTextBase)mCurrentObject,mOriginalObject);
InitializeComponent();
InitDesigner();
this.BackColor=ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;
this.ForeColor=ObtaRia.Main.CurrentTheme.Chart_Properties_Window_ForeColor;
// ObjectUpdated needs mChartControl. No handler reaches ObjectUpdated during InitDesigner, because
// mIsLoading is still true then.
mChartControl=chartControl;
mCloseImage=ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_Close_Image;
// Runs after InitDesigner because it assigns text to controls that InitDesigner creates.
SetControlsText();
// UpdateLayout mirrors the title using LblTitle.Width, so it runs after the title text is set.
UpdateLayout();
// InitPnlMainContainer has already cleared the flag. From here on, every gated handler acts on
// user changes.
mIsLoading=false;
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitDesigner"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitDesigner"]/Docs/*' />
private void InitDesigner(){
//
//Header Panel
//
PnlHeader=new System.Windows.Forms.Panel();
// The transparent header shows the form background, which OnPaint draws, and PnlHeader_Paint adds
// a separator line.
PnlHeader.BackColor=System.Drawing.Color.Transparent;
//
//PnlHeader
//
PnlHeader.Font=ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
// Placed 1 pixel in from the form edge, leaving room for the gray outline that DoPaintMe draws.
PnlHeader.Location=new System.Drawing.Point(1,1);
PnlHeader.Size=new System.Drawing.Size(475,40);
// The header and the title label share one set of mouse handlers, so the window can be dragged
// from either.
PnlHeader.MouseMove+=new System.Windows.Forms.MouseEventHandler(this.LblTitle_MouseMove);
PnlHeader.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.LblTitle_MouseDown);
PnlHeader.MouseUp+=new System.Windows.Forms.MouseEventHandler(this.LblTitle_MouseUp);
PnlHeader.Paint+=new System.Windows.Forms.PaintEventHandler(this.PnlHeader_Paint);
// InitPnlHeader places the close button from PnlHeader.Width, so it must run after the size is
// set.
InitPnlHeader();
//
//Page 1 Panel
//
PnlContainer=new ChartControl4.cntrl_PanleEx();
PnlContainer.ForeColor=System.Drawing.Color.White;
// Placed under the header: 1 + 40 + 1 gives Y = 42.
PnlContainer.Location=new System.Drawing.Point(1,PnlHeader.Bottom+1);
PnlContainer.Mirrored=false;
// This height of 420 is temporary. InitPnlMainContainer replaces it with the bottom of the last
// control it adds plus 12.
PnlContainer.Size=new System.Drawing.Size(475,420);
PnlContainer.Font=customFont.NonResizableFont;
//
//Footer Panel
//
InitPnlMainContainer();
PnlFooter=new ChartControl4.cntrl_PanleEx();
// For example, a final body height of 300 gives Bottom = 42 + 300 = 342, so the footer starts at
// 343.
PnlFooter.Location=new System.Drawing.Point(1,PnlContainer.Bottom+1);
PnlFooter.Mirrored=false;
PnlFooter.Size=new System.Drawing.Size(475,50);
PnlFooter.Paint+=new System.Windows.Forms.PaintEventHandler(this.PnlFooter_Paint);
InitPnlFooter();
// Layout is suspended for the size change and the control additions that follow, then resumed
// below.
PnlHeader.SuspendLayout();
PnlFooter.SuspendLayout();
PnlContainer.SuspendLayout();
this.SuspendLayout();
//
//TextObjectPropertiesDialog
//
Size=new System.Drawing.Size(479,PnlHeader.Height+PnlContainer.Height+PnlFooter.Height+6);
//
//PnlHeader
//
PnlHeader.ResumeLayout(false);
// ResumeLayout(false) followed by PerformLayout applies a single layout pass once the sizes are
// final.
PnlHeader.PerformLayout();
//
//PnlFooter
//
PnlFooter.ResumeLayout(false);
PnlFooter.PerformLayout();
//
//PnlContainer
//
PnlContainer.ResumeLayout(false);
PnlContainer.PerformLayout();
//
//TextObjectPropertiesDialog
//
this.ResumeLayout(false);
// The three panels are placed at fixed, non-overlapping positions, so the order they are added in
// does not change where they appear.
this.Controls.Add(this.PnlFooter);
this.Controls.Add(this.PnlContainer);
this.Controls.Add(this.PnlHeader);
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitPnlHeader"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitPnlHeader"]/Docs/*' />
private void InitPnlHeader(){
//
//LblTitle
//
LblTitle=new FenvoVo.CustomControls.CustomLabel();
// The title size is only a starting value, because AutoSize resizes the label once SetControlsText
// gives it text.
LblTitle.AutoSize=true;
LblTitle.BackColor=System.Drawing.Color.Transparent;
LblTitle.Font=ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
LblTitle.LabelForeColor=System.Drawing.Color.FromArgb(204,204,204);
LblTitle.Location=new System.Drawing.Point(3,10);
LblTitle.Size=new System.Drawing.Size(38,21);
LblTitle.NonResizableFont=true;
// This theme colour replaces the fixed colour assigned a few lines above.
LblTitle.LabelForeColor=ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
// Same drag handlers as the header, so pressing on the label text also moves the window.
LblTitle.MouseMove+=new System.Windows.Forms.MouseEventHandler(this.LblTitle_MouseMove);
LblTitle.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.LblTitle_MouseDown);
LblTitle.MouseUp+=new System.Windows.Forms.MouseEventHandler(this.LblTitle_MouseUp);
BtnCloseForm=new System.Windows.Forms.Panel();
BtnCloseForm.Size=new System.Drawing.Size(20,20);
// Right-aligned with a 12-pixel margin: 475 - 12 - 20 = 443, at Y = 10. UpdateLayout may mirror
// this position later.
BtnCloseForm.Location=new System.Drawing.Point(PnlHeader.Width-12-BtnCloseForm.Width,10);
// The close button is a plain panel. Its look comes from BtnCloseForm_Paint and its hover state
// from the enter and leave handlers.
BtnCloseForm.Paint+=new System.Windows.Forms.PaintEventHandler(this.BtnCloseForm_Paint);
BtnCloseForm.MouseEnter+=new System.EventHandler(this.BtnClose_MouseEnter);
BtnCloseForm.MouseLeave+=new System.EventHandler(this.BtnClose_MouseLeave);
BtnCloseForm.Click+=new System.EventHandler(this.BtnClose_Click);
PnlHeader.Controls.Add(this.BtnCloseForm);
PnlHeader.Controls.Add(this.LblTitle);
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitPnlMainContainer"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitPnlMainContainer"]/Docs/*' />
private void InitPnlMainContainer(){
//INITIALIZE LEFT EDGE CONTROLS
mIsLoading=true;
// Both values are read by property name. The drawing must expose TextFormat and Brush of these
// types, or the casts throw.
FontMapper fm=(FontMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"TextFormat");
BrushMapper bm=(BrushMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"Brush");
// Running bottom edge of the rows stacked so far. Each new row is placed 12 pixels below it, and
// the final value sets the body height.
int leftEdgeControlsBottom=12;
// Despite its name, this holds an X coordinate: the left edge shared by the colour choosers and
// the combo boxes in the right column.
int rightEdgeControlsBottom=12;
//
//BtnRestoreDrawingDefautls
//
BtnRestoreDrawingDefautls=new FenvoVo.CustomControls.CustomButton.CustomButton();
// Top-right of the body panel, spanning X 318 to 467 inside the 475-pixel-wide panel.
BtnRestoreDrawingDefautls.Location=new System.Drawing.Point(318,5);
BtnRestoreDrawingDefautls.Size=new System.Drawing.Size(149,23);
BtnRestoreDrawingDefautls.NonResizableFont=true;
// The theme image is cloned because UpdateLayout flips this image in place, and the flip must not
// change the shared theme image.
BtnRestoreDrawingDefautls.Button_Image_Idle=(System.Drawing.Image)ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_Restore_Drawing_Image.Clone();
BtnRestoreDrawingDefautls.Click+=new System.EventHandler(this.BtnRestoreDrawingDefautls_Click);
//
//ChooseTextColor
//
ChooseTextColor=new FenvoVo.CustomControls.ChartDrawingProperty.ChooseColorIconControl();
// Lime is a temporary colour. The end of this method assigns the drawing's real text colour.
ChooseTextColor.Color=System.Drawing.Color.Lime;
ChooseTextColor.Location=new System.Drawing.Point(12,10);
ChooseTextColor.Size=new System.Drawing.Size(40,31);
ChooseTextColor.Image=ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_EditTextImage;
ChooseTextColor.MouseOverImage=null;
ChooseTextColor.ColorChanged+=new System.EventHandler(this.TextColorChooser_ColorChanged);
// Bottom of the first row: 10 + 31 = 41.
leftEdgeControlsBottom=ChooseTextColor.Bottom;
BtnBoldText=new FenvoVo.CustomControls.CustomButton.CustomButton();
BtnBoldText.Text="B";
// Each button in the row is placed 6 pixels right of the previous one: Bold at X 58, Italic at 86,
// the size box at 114, and the font button at 114 + 60 + 12 = 186.
BtnBoldText.Location=new System.Drawing.Point(ChooseTextColor.Right+6,ChooseTextColor.Top+3);
BtnBoldText.Size=new System.Drawing.Size(22,22);
BtnBoldText.NonResizableFont=true;
BtnBoldText.CustomFont=new System.Drawing.Font("Arial",13,System.Drawing.FontStyle.Bold,GraphicsUnit.Pixel);
BtnBoldText.Click+=new System.EventHandler(this.BtnBoldText_Click);
BtnItalicText=new FenvoVo.CustomControls.CustomButton.CustomButton();
BtnItalicText.Text="I";
BtnItalicText.Location=new System.Drawing.Point(BtnBoldText.Right+6,BtnBoldText.Top);
BtnItalicText.Size=BtnBoldText.Size;
BtnItalicText.NonResizableFont=true;
BtnItalicText.CustomFont=new System.Drawing.Font("Arial",13,System.Drawing.FontStyle.Bold,GraphicsUnit.Pixel);
BtnItalicText.Click+=new System.EventHandler(this.BtnItalicText_Click);
NumFontSize=new FenvoVo.CustomControls.CustomNumericUpDown();
NumFontSize.BackColor=System.Drawing.Color.Transparent;
NumFontSize.Location=new System.Drawing.Point(BtnItalicText.Right+6,BtnItalicText.Top-1);
NumFontSize.Size=new System.Drawing.Size(60,24);
NumFontSize.TabIndex=16;
NumFontSize.DecimalPlaces=0;
// The font size is cast to int, so a fractional size such as 14.7 shows as 14.
NumFontSize.NumValue=(int)fm.TextFont.Size;
// Wired before mIsLoading is cleared, so the NumValue assignment above does not resize the
// drawing's font.
NumFontSize.ValueChanged+=new System.EventHandler(this.NumFontSize_ValueChanged);
BtnTextFont=new FenvoVo.CustomControls.CustomButton.CustomButton();
BtnTextFont.Text="Select...";
// This font is set on the Font property, while Bold and Italic use CustomFont. What the control
// finally shows depends on its NonResizableFont handling.
BtnTextFont.Font=new System.Drawing.Font("PFTempestaSeven",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,0);
BtnTextFont.Location=new System.Drawing.Point(NumFontSize.Right+12,BtnItalicText.Top);
BtnTextFont.Size=new System.Drawing.Size(80,22);
BtnTextFont.TabIndex=3;
BtnTextFont.NonResizableFont=true;
BtnTextFont.Click+=new System.EventHandler(this.BtnTextFont_Click);
//
//Controls
//
PnlContainer.Controls.Add(this.BtnRestoreDrawingDefautls);
PnlContainer.Controls.Add(this.ChooseTextColor);
PnlContainer.Controls.Add(this.BtnBoldText);
PnlContainer.Controls.Add(this.BtnItalicText);
PnlContainer.Controls.Add(this.NumFontSize);
PnlContainer.Controls.Add(this.BtnTextFont);
//
//Text
//
if(mCurrentObject.GetType().GetProperty("Text")!=null){
TxtUserText=new System.Windows.Forms.TextBox();
TxtUserText.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
TxtUserText.Font=ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
// Placed one pixel left of the text colour chooser and 4 pixels below the first row: X = 11, Y =
// 45. With a height of 182, its bottom is 227.
TxtUserText.Location=new System.Drawing.Point(ChooseTextColor.Left-1,leftEdgeControlsBottom+4);
TxtUserText.Multiline=true;
TxtUserText.Size=new System.Drawing.Size(455,182);
TxtUserText.TextAlign=System.Windows.Forms.HorizontalAlignment.Left;
TxtUserText.BackColor=ObtaRia.Main.CurrentTheme.TextBoxBackColor;
TxtUserText.ForeColor=ObtaRia.Main.CurrentTheme.TextForeColor;
TxtUserText.Font=customFont.NonResizableFont;
// The handler is wired before Text is filled. The fill then raises TextChanged, but the handler
// returns because mIsLoading is true.
TxtUserText.TextChanged+=new System.EventHandler(this.TxtUserText_TextChanged);
// ConversionUtils.ToString turns the property value into the box's text, so the value need not
// already be a string.
TxtUserText.Text=ConversionUtils.ToString(ObjectUtils.GetPropertyValue(mCurrentObject,"Text"));
// The third font assignment on this box. The theme's small non-resizable font is the one that
// stays.
TxtUserText.Font=ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
// The form is not shown yet at this point, so OnShown focuses the box again once it is visible.
TxtUserText.Focus();
PnlContainer.Controls.Add(this.TxtUserText);
// Later rows stack under the text box, for example from bottom 227.
leftEdgeControlsBottom=TxtUserText.Bottom;
}
//
//ChkBackgroundColor
//
ChkBackgroundColor=new FenvoVo.CustomControls.CustomCheckBox();
ChkBackgroundColor.AutoSize=true;
ChkBackgroundColor.BackColor=System.Drawing.Color.Transparent;
ChkBackgroundColor.Font=ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
ChkBackgroundColor.ForeColor=System.Drawing.Color.White;
// X = 15, three pixels right of the chooser column. Y = 12 below the last row: 239 when the text
// box exists, 53 when it does not.
ChkBackgroundColor.Location=new System.Drawing.Point(ChooseTextColor.Left+3,leftEdgeControlsBottom+12);
ChkBackgroundColor.Size=new System.Drawing.Size(100,22);
ChkBackgroundColor.UseVisualStyleBackColor=false;
ChkBackgroundColor.NonResizableFont=true;
ChkBackgroundColor.ForeColor=ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
ChkBackgroundColor.CheckedChanged+=new System.EventHandler(this.ChkBackgroundColor_CheckedChanged);
leftEdgeControlsBottom=ChkBackgroundColor.Bottom;
//
//ChooseBackgroundColor
//
ChooseBackgroundColor=new FenvoVo.CustomControls.ChartDrawingProperty.ChooseColorIconControl();
ChooseBackgroundColor.Color=System.Drawing.Color.Lime;
// Placed right of the checkbox. Because the checkbox is AutoSize, its Right can change once
// SetControlsText sets its caption.
ChooseBackgroundColor.Location=new System.Drawing.Point(ChkBackgroundColor.Right+12,ChkBackgroundColor.Top);
ChooseBackgroundColor.Size=new System.Drawing.Size(40,31);
ChooseBackgroundColor.TabIndex=20;
ChooseBackgroundColor.MouseOverImage=null;
ChooseBackgroundColor.Image=ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_EditFillImage;
// Tied to BackgroundColorChooser_Click, which updates both the brush colour and the track bar
// preview colour.
ChooseBackgroundColor.ColorChanged+=new System.EventHandler(this.BackgroundColorChooser_Click);
//
//ChooseBackgroundTransparncyTrackBar
//
ChooseBackgroundTransparncyTrackBar=new FenvoVo.CustomControls.ChartDrawingProperty.TransparncyTrackBar();
ChooseBackgroundTransparncyTrackBar.Color=System.Drawing.Color.Empty;
ChooseBackgroundTransparncyTrackBar.Location=new System.Drawing.Point(ChooseBackgroundColor.Right+12,ChooseBackgroundColor.Top+4);
// The bar shows transparency, not opacity. Its value is 255 minus the brush alpha, so 0 is opaque
// and 255 is fully clear.
ChooseBackgroundTransparncyTrackBar.MaximumValue=255;
ChooseBackgroundTransparncyTrackBar.Size=new System.Drawing.Size(114,20);
// Set before its handler is wired. The end of this method replaces the value with one computed
// from the brush.
ChooseBackgroundTransparncyTrackBar.Value=0;
ChooseBackgroundTransparncyTrackBar.ValueChanged+=new System.EventHandler(this.BackgroundTransparncyTrackBar_ValueChanged);
//
//ChkBorder
//
ChkBorder=new FenvoVo.CustomControls.CustomCheckBox();
ChkBorder.AutoSize=true;
ChkBorder.BackColor=System.Drawing.Color.Transparent;
ChkBorder.Font=ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
ChkBorder.ForeColor=System.Drawing.Color.White;
// Shares the background checkbox's X and starts 12 pixels below that row.
ChkBorder.Location=new System.Drawing.Point(ChkBackgroundColor.Left,leftEdgeControlsBottom+12);
ChkBorder.Size=new System.Drawing.Size(68,22);
ChkBorder.UseVisualStyleBackColor=false;
ChkBorder.NonResizableFont=true;
ChkBorder.ForeColor=ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
ChkBorder.CheckedChanged+=new System.EventHandler(this.ChkBorder_CheckedChanged);
leftEdgeControlsBottom=ChkBorder.Bottom;
//
//ChooseBorderColor
//
ChooseBorderColor=new FenvoVo.CustomControls.ChartDrawingProperty.ChooseColorIconControl();
ChooseBorderColor.Color=System.Drawing.Color.Lime;
// Uses the background chooser's X, so the two colour choosers line up in one column.
ChooseBorderColor.Location=new System.Drawing.Point(ChooseBackgroundColor.Left,ChkBorder.Top);
ChooseBorderColor.Size=new System.Drawing.Size(40,31);
ChooseBorderColor.Image=ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_EditPenImage;
ChooseBorderColor.MouseOverImage=null;
ChooseBorderColor.ColorChanged+=new System.EventHandler(this.BorderColorChooser_ColorChanged);
// The 31-pixel chooser is taller than the 22-pixel checkbox, so the row bottom is taken from the
// chooser.
leftEdgeControlsBottom=ChooseBorderColor.Bottom;
// Every combo box below is placed at this X, aligning it with the colour choosers.
rightEdgeControlsBottom=ChooseBorderColor.Left;
PnlContainer.Controls.Add(this.ChkBackgroundColor);
PnlContainer.Controls.Add(this.ChooseBackgroundColor);
PnlContainer.Controls.Add(this.ChooseBackgroundTransparncyTrackBar);
PnlContainer.Controls.Add(this.ChkBorder);
PnlContainer.Controls.Add(this.ChooseBorderColor);
//
//cmboTxtDirection
//
if(mCurrentObject.GetType().GetProperty("DirectionLtr")!=null){
LblTxtDirection=new FenvoVo.CustomControls.CustomLabel();
LblTxtDirection.AutoSize=true;
LblTxtDirection.BackColor=System.Drawing.Color.Transparent;
LblTxtDirection.Font=ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
LblTxtDirection.Location=new System.Drawing.Point(12,leftEdgeControlsBottom+12);
LblTxtDirection.Size=new System.Drawing.Size(90,18);
LblTxtDirection.NonResizableFont=true;
LblTxtDirection.LabelForeColor=ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
leftEdgeControlsBottom=LblTxtDirection.Bottom;
CmboTxtDirection=new FenvoVo.CustomControls.ComboBox.CustomComboBox();
CmboTxtDirection.BackColor=System.Drawing.Color.Transparent;
// Placed 4 pixels above the label's top, so the 22-pixel combo lines up with the 18-pixel label.
CmboTxtDirection.Location=new System.Drawing.Point(rightEdgeControlsBottom,LblTxtDirection.Top-4);
CmboTxtDirection.SelectedIndex=(-1);
CmboTxtDirection.SelectedItem=null;
CmboTxtDirection.Size=new System.Drawing.Size(104,22);
CmboTxtDirection.TabIndex=16;
CmboTxtDirection.NonResizableFont=true;
CmboTxtDirection.ComboBox_SelectedIndexChanged+=new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboTxtDirection_SelectedIndexChanged);
// Fills the items and picks the drawing's current direction. That selection fires the handler,
// which returns while loading.
FillTextDirectionItems();
rightEdgeControlsBottom=CmboTxtDirection.Left;
//
//cmboTxtAlignement
//
LblTxtAlignement=new FenvoVo.CustomControls.CustomLabel();
LblTxtAlignement.AutoSize=true;
LblTxtAlignement.BackColor=System.Drawing.Color.Transparent;
LblTxtAlignement.Font=ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
// Alignment row, stacked 12 pixels below the direction label.
LblTxtAlignement.Location=new System.Drawing.Point(12,leftEdgeControlsBottom+12);
LblTxtAlignement.Size=new System.Drawing.Size(104,18);
LblTxtAlignement.NonResizableFont=true;
LblTxtAlignement.LabelForeColor=ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
leftEdgeControlsBottom=LblTxtAlignement.Bottom;
CmboTxtAlignement=new FenvoVo.CustomControls.ComboBox.CustomComboBox();
CmboTxtAlignement.BackColor=System.Drawing.Color.Transparent;
CmboTxtAlignement.Location=new System.Drawing.Point(rightEdgeControlsBottom,LblTxtAlignement.Top-4);
CmboTxtAlignement.SelectedIndex=(-1);
CmboTxtAlignement.SelectedItem=null;
CmboTxtAlignement.Size=new System.Drawing.Size(104,21);
CmboTxtAlignement.NonResizableFont=true;
CmboTxtAlignement.ForeColor=ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
CmboTxtAlignement.ComboBox_SelectedIndexChanged+=new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboTextAlignement_SelectedValueChanged);
// Builds the alignment items and selects the drawing's current alignment, with the same loading
// guard.
FillTextAlignementItems();
PnlContainer.Controls.Add(this.CmboTxtDirection);
PnlContainer.Controls.Add(this.LblTxtDirection);
PnlContainer.Controls.Add(this.CmboTxtAlignement);
PnlContainer.Controls.Add(this.LblTxtAlignement);
}
//
//RectangleChartObject
//
if(mCurrentObject.GetType().GetProperty("IsRectangleChartObject")!=null){
LblBorderShape=new FenvoVo.CustomControls.CustomLabel();
LblBorderShape.AutoSize=true;
LblBorderShape.BackColor=System.Drawing.Color.Transparent;
LblBorderShape.Font=ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
LblBorderShape.Location=new System.Drawing.Point(12,leftEdgeControlsBottom+12);
LblBorderShape.Size=new System.Drawing.Size(90,18);
LblBorderShape.NonResizableFont=true;
LblBorderShape.LabelForeColor=ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
leftEdgeControlsBottom=LblBorderShape.Bottom;
CmboBorderShape=new FenvoVo.CustomControls.ComboBox.CustomComboBox();
CmboBorderShape.BackColor=System.Drawing.Color.Transparent;
CmboBorderShape.Location=new System.Drawing.Point(rightEdgeControlsBottom,LblBorderShape.Top-4);
CmboBorderShape.SelectedIndex=(-1);
CmboBorderShape.SelectedItem=null;
CmboBorderShape.Size=new System.Drawing.Size(104,22);
CmboBorderShape.NonResizableFont=true;
CmboBorderShape.ComboBox_SelectedIndexChanged+=new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboBorderShape_SelectedIndexChanged);
PnlContainer.Controls.Add(this.LblBorderShape);
PnlContainer.Controls.Add(this.CmboBorderShape);
// Items are filled after the combo is added to the panel. The selection is set from
// BorderShapeRectangle.
FillBorderShapeItems();
}
//
//Set container height
//
PnlContainer.Height=leftEdgeControlsBottom+12;
//Copy colors from current object
ChooseBackgroundTransparncyTrackBar.Value=System.Math.Abs(255-bm.Alpha);
// These colour assignments fire ColorChanged, but mIsLoading stops the handlers from writing back.
ChooseBackgroundColor.Color=bm.Color;
//Line Config
ChooseBorderColor.Color=((TickerTextBase)mCurrentObject).LinePen.Color;
//Text Config
ChooseTextColor.Color=fm.TextBrush.Color;
// The track bar takes the brush colour so its preview matches the background colour.
ChooseBackgroundTransparncyTrackBar.Color=bm.Color;
// Checked unless the brush style is Empty. ChkBackgroundColor_CheckedChanged switches between
// Solid and Empty.
ChkBackgroundColor.Checked=!(bm.BrushStyle==BrushMapperStyle.Empty);
// The border counts as on when the pen alpha is not zero. ChkBorder_CheckedChanged writes only 0
// or 255.
ChkBorder.Checked=((TickerTextBase)mCurrentObject).LinePen.Alpha!=0;
// Cleared before the constructor finishes, so events raised by the constructor's later steps
// already reach the handlers.
mIsLoading=false;
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitPnlFooter"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="InitPnlFooter"]/Docs/*' />
private void InitPnlFooter(){
//
//LblApplyOn
//
LblApplyOn=new FenvoVo.CustomControls.CustomLabel();
LblApplyOn.AutoSize=true;
LblApplyOn.BackColor=System.Drawing.Color.Transparent;
LblApplyOn.Font=ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
// The combo's X follows the label's right edge plus 24, so it moves with the width of the
// localized caption at the time of placement.
LblApplyOn.Location=new System.Drawing.Point(1,17);
LblApplyOn.Size=new System.Drawing.Size(70,18);
LblApplyOn.NonResizableFont=true;
LblApplyOn.LabelForeColor=ObtaRia.Main.CurrentTheme.TechnicalDrawingProperties_Label_ForeColor;
//
//CmboApplySettingsOn
//
CmboApplySettingsOn=new FenvoVo.CustomControls.ComboBox.CustomComboBox();
CmboApplySettingsOn.BackColor=System.Drawing.Color.Transparent;
CmboApplySettingsOn.ImeMode=System.Windows.Forms.ImeMode.Off;
CmboApplySettingsOn.Location=new System.Drawing.Point(LblApplyOn.Right+24,13);
CmboApplySettingsOn.Margin=new System.Windows.Forms.Padding(48,89,48,89);
CmboApplySettingsOn.Padding=new System.Windows.Forms.Padding(72,0,72,0);
CmboApplySettingsOn.SelectedIndex=(-1);
CmboApplySettingsOn.SelectedItem=null;
CmboApplySettingsOn.Size=new System.Drawing.Size(179,26);
CmboApplySettingsOn.NonResizableFont=true;
// Starts on index 0, "Selected Items". Only BtnOk_Click reads this combo, and no handler is
// attached to it.
FillApplySettingsItems();
//
//BtnCancel
//
BtnCancel=new FenvoVo.CustomControls.CustomButton.CustomButton();
// Cancel spans X 399 to 469 and OK spans 317 to 389, on the same row.
BtnCancel.Location=new System.Drawing.Point(399,15);
BtnCancel.Size=new System.Drawing.Size(70,23);
BtnCancel.NonResizableFont=true;
BtnCancel.Click+=new System.EventHandler(this.BtnCancel_Click);
//
//BtnOk
//
BtnOk=new FenvoVo.CustomControls.CustomButton.CustomButton();
BtnOk.Location=new System.Drawing.Point(317,15);
BtnOk.Size=new System.Drawing.Size(72,23);
BtnOk.NonResizableFont=true;
BtnOk.Click+=new System.EventHandler(this.BtnOk_Click);
//
//Footer Panel
//
PnlFooter.Controls.Add(this.LblApplyOn);
PnlFooter.Controls.Add(this.CmboApplySettingsOn);
PnlFooter.Controls.Add(this.BtnOk);
PnlFooter.Controls.Add(this.BtnCancel);
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="UpdateLayout"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="UpdateLayout"]/Docs/*' />
private void UpdateLayout(){
// The layout is changed only when GlobalFlags.IsArabic is set. Otherwise everything keeps its
// left-to-right position.
if(!GlobalFlags.IsArabic)
{
return;
}
//si No está en árabe, termina
this.RightToLeft=RightToLeft.Yes;
// Flips the cloned restore image horizontally in place.
BtnRestoreDrawingDefautls.Button_Image_Idle.RotateFlip(RotateFlipType.RotateNoneFlipX);
PnlContainer.Mirrored=true;
PnlFooter.Mirrored=true;
// Mirrors across the header width: newX = 475 - X - width. The close button goes from X 443 to 475
// - 443 - 20 = 12.
BtnCloseForm.Location=new System.Drawing.Point(PnlHeader.Width-BtnCloseForm.Location.X-BtnCloseForm.Width,BtnCloseForm.Location.Y);
// The same mirroring for the title: at X 3 with width W, it moves to 475 - 3 - W.
LblTitle.Location=new System.Drawing.Point(PnlHeader.Width-LblTitle.Location.X-LblTitle.Width,LblTitle.Location.Y);
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="SetControlsText"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="SetControlsText"]/Docs/*' />
private void SetControlsText(){
// Each caption is passed with its English text and a number to FormTextHelper.ArabizingFormText,
// and the returned string is shown.
LblTitle.Text=FormTextHelper.ArabizingFormText("Text Properties",1);
ChkBorder.Text=FormTextHelper.ArabizingFormText("Border",80);
ChkBackgroundColor.Text=FormTextHelper.ArabizingFormText("Background",17);
BtnOk.Text=FormTextHelper.ArabizingFormText("Ok",18);
BtnCancel.Text=FormTextHelper.ArabizingFormText("Cancel",19);
BtnRestoreDrawingDefautls.Text=FormTextHelper.ArabizingFormText("Restore Default",46);
LblApplyOn.Text=FormTextHelper.ArabizingFormText("Apply settings on",83);
BtnTextFont.Text=FormTextHelper.ArabizingFormText("Select...",15);
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="FillTextDirectionItems"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="FillTextDirectionItems"]/Docs/*' />
private void FillTextDirectionItems(){
// Caption and items are set here rather than in SetControlsText, because these controls exist only
// for drawings that have DirectionLtr.
LblTxtDirection.Text=FormTextHelper.ArabizingFormText("Text direction",76);
CmboTxtDirection.Items.Add(FormTextHelper.ArabizingFormText("Left to Right",78));
CmboTxtDirection.Items.Add(FormTextHelper.ArabizingFormText("Right to Left",79));
// Index 0 is left to right and index 1 is right to left. The cast to bool throws if the property
// value is not a bool.
CmboTxtDirection.SelectedIndex=!((bool)ObjectUtils.GetPropertyValue(mCurrentObject,"DirectionLtr"))?1:0;
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="FillBorderShapeItems"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="FillBorderShapeItems"]/Docs/*' />
private void FillBorderShapeItems(){
// Like the direction row, this caption exists only when the border-shape row was built.
LblBorderShape.Text=FormTextHelper.ArabizingFormText("Border shape",104);
CmboBorderShape.Items.Add(FormTextHelper.ArabizingFormText("Rectangle",102));
CmboBorderShape.Items.Add(FormTextHelper.ArabizingFormText("Ellipse",103));
// Index 0 means BorderShapeRectangle is true and index 1 means it is false.
// CmboBorderShape_SelectedIndexChanged uses the same mapping.
CmboBorderShape.SelectedIndex=!((bool)ObjectUtils.GetPropertyValue(mCurrentObject,"BorderShapeRectangle"))?1:0;
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="FillTextAlignementItems"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="FillTextAlignementItems"]/Docs/*' />
private void FillTextAlignementItems(){
// The mapper is read again here, because this method is called separately from where
// InitPnlMainContainer first read it.
FontMapper fm=(FontMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"TextFormat");
LblTxtAlignement.Text=FormTextHelper.ArabizingFormText("Text alignement",77);
// With right-to-left formatting, Near draws at the right edge, so the captions are swapped while
// each item keeps its enum name as its value.
if(fm.TextFormatFlags.HasFlag(StringFormatFlags.DirectionRightToLeft))
{
CmboTxtAlignement.Items.Add(new Common.ExtendedComboBoxItem(StringAlignment.Near.ToString(),FormTextHelper.ArabizingFormText("Right",24)));
CmboTxtAlignement.Items.Add(new Common.ExtendedComboBoxItem(StringAlignment.Far.ToString(),FormTextHelper.ArabizingFormText("Left",23)));
}
else
{
CmboTxtAlignement.Items.Add(new Common.ExtendedComboBoxItem(StringAlignment.Near.ToString(),FormTextHelper.ArabizingFormText("Left",23)));
CmboTxtAlignement.Items.Add(new Common.ExtendedComboBoxItem(StringAlignment.Far.ToString(),FormTextHelper.ArabizingFormText("Right",24)));
}
// Center is always the third item. Near is always first and Far always second in both branches, so
// an index stands for the same alignment whatever the captions say.
CmboTxtAlignement.Items.Add(new Common.ExtendedComboBoxItem(StringAlignment.Center.ToString(),FormTextHelper.ArabizingFormText("Center",25)));
// Maps the current alignment to an index. A value outside these three cases leaves the combo with
// no selection.
switch(fm.Alignment)
{
case StringAlignment.Near:
CmboTxtAlignement.SelectedIndex=0;
break;
case StringAlignment.Far:
CmboTxtAlignement.SelectedIndex=1;
break;
case StringAlignment.Center:
CmboTxtAlignement.SelectedIndex=2;
break;
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="FillApplySettingsItems"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="FillApplySettingsItems"]/Docs/*' />
private void FillApplySettingsItems(){
// Each item holds a fixed English key as its value and a localized caption. BtnOk_Click tests the
// index, not the key.
CmboApplySettingsOn.Items.Add(new Common.ExtendedComboBoxItem("Selected Items",FormTextHelper.ArabizingFormText("Selected Items",81)));
CmboApplySettingsOn.Items.Add(new Common.ExtendedComboBoxItem("Default value",FormTextHelper.ArabizingFormText("Default value",82)));
CmboApplySettingsOn.SelectedIndex=0;
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="CopyObject"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="CopyObject"]/Docs/*' />
private void CopyObject(TickerTextBase originalObject,TickerTextBase copiedObject){
// The pen is cloned, so later edits to one object's pen do not change the other's.
copiedObject.LinePen=originalObject.LinePen.Clone();
// Text is read and written by name, so the drawing type needs a Text property for this line to
// work.
ObjectUtils.SetPropertyValue(copiedObject,"Text",ObjectUtils.GetPropertyValue(originalObject,"Text"));
// The target's existing TextFormat is changed in place rather than replaced, so any holder of that
// mapper sees the restored values.
FontMapper copiedTextFormat=(FontMapper)ObjectUtils.GetPropertyValue(copiedObject,"TextFormat");
FontMapper originalTextFormat=(FontMapper)ObjectUtils.GetPropertyValue(originalObject,"TextFormat");
copiedTextFormat.Alignment=originalTextFormat.Alignment;
// Colour and alpha are copied into the target's own text brush, not by sharing the source brush.
copiedTextFormat.TextBrush.Color=originalTextFormat.TextBrush.Color;
copiedTextFormat.TextBrush.Alpha=originalTextFormat.TextBrush.Alpha;
// The Font reference is shared. The handlers always assign a new Font rather than changing one, so
// this sharing does not carry later edits between the two objects.
copiedTextFormat.TextFont=originalTextFormat.TextFont;
// The background brush is cloned and assigned by name, replacing the target's brush object.
ObjectUtils.SetPropertyValue(copiedObject,"Brush",((BrushMapper)ObjectUtils.GetPropertyValue(originalObject,"Brush")).Clone());
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="ObjectUpdated"]/Base/*' />
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="ObjectUpdated"]/Docs/*' />
private void ObjectUpdated(){
// The event is raised only if there are subscribers, and the updated drawing is passed to them.
if(TechnicalDrawingPropertiesUpdated!=null){
TechnicalDrawingPropertiesUpdated(mCurrentObject);// devuelve el objeto
}
// The redraw is asked for whether or not anyone subscribed, so the chart always reflects the
// change.
mChartControl.ChartNeedRedraw();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="TextColorChooser_ColorChanged"]/Base/*' />
/// <summary>
/// Action of control Text Color Choser
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void TextColorChooser_ColorChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
// The mapper is changed in place, so nothing has to be assigned back to the drawing.
FontMapper fm=(FontMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"TextFormat");
fm.TextBrush.Color=ChooseTextColor.Color;
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="LblTitle_MouseMove"]/Base/*' />
/// <summary>
/// Change the form window
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void LblTitle_MouseMove(object sender,MouseEventArgs e){
if(e.Button==MouseButtons.Left)
{
// Moves the form by the pointer's offset from the press point. Pressing at (50,20) and moving to
// (60,25) moves the form 10 right and 5 down. The press offset stays the same because the pressed
// control moves with the form.
Location=new System.Drawing.Point(Location.X+(e.X-mMouseDownPoint.X),Location.Y+(e.Y-mMouseDownPoint.Y));
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="LblTitle_MouseDown"]/Base/*' />
/// <summary>
/// Move the form window
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void LblTitle_MouseDown(object sender,MouseEventArgs e){
// Saves the grab point that MouseMove measures against.
mMouseDownPoint=e.Location;
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="LblTitle_MouseUp"]/Base/*' />
/// <summary>
/// Move the form window
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void LblTitle_MouseUp(object sender,MouseEventArgs e){
// Resets the grab point once the button is released.
mMouseDownPoint=System.Drawing.Point.Empty;
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnOk_Click"]/Base/*' />
/// <summary>
/// OK button Handler
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void BtnOk_Click(object sender,EventArgs e){
// The result is set first. The edits are already in mCurrentObject, so OK only confirms them.
DialogResult=DialogResult.OK;
// Index 1 is "Default value". In that case the edited drawing is also stored and saved as the
// default for new drawings.
if(CmboApplySettingsOn.SelectedIndex==1)
{
BtnSetDefault_Click();//call the save defaults
}
Close();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnCancel_Click"]/Base/*' />
/// <summary>
/// Btn Cancel handler
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void BtnCancel_Click(object sender,EventArgs e){
// Restores the snapshot into the live drawing, then redraws so the chart drops the edits.
CopyObject(mOriginalObject,(TickerTextBase)mCurrentObject);
ObjectUpdated();
Close();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="txtUserText_TextChanged"]/Base/*' />
/// <summary>
/// Text change handler
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void TxtUserText_TextChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
// Every keystroke is written to the drawing and redrawn at once.
ObjectUtils.SetPropertyValue(mCurrentObject,"Text",TxtUserText.Text);
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="NumFontSize_ValueChanged"]/Base/*' />
/// <summary>
/// Font size change handler
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void NumFontSize_ValueChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
FontMapper fm=(FontMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"TextFormat");
Font tmp=fm.TextFont;
// The new size is an integer in pixels. Family and style are kept from the current font.
int fsize=(int)NumFontSize.NumValue;
fm.TextFont=new System.Drawing.Font(tmp.FontFamily,
fsize,
tmp.Style,
System.Drawing.GraphicsUnit.Pixel);
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnTextFont_Click"]/Base/*' />
/// <summary>
/// Text font change handler
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void BtnTextFont_Click(object sender,EventArgs e){
FenvoVo.Forms.ChooseFontDialog frm=new FenvoVo.Forms.ChooseFontDialog();
// The font dialog is switched to its font-only mode before it is shown.
frm.ToggleFontOnlyMode();
FontMapper fm=(FontMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"TextFormat");
Font currentFont=fm.TextFont;
if(currentFont!=null){
// The dialog is given the current family and style at a fixed 12-pixel size. The real size is kept
// separately and used again when the dialog returns.
frm.SelectFont(new System.Drawing.Font(currentFont.FontFamily,
12,
currentFont.Style,
System.Drawing.GraphicsUnit.Pixel));
frm.FontAdjustement= -1;
}
// This handler has no mIsLoading check. It acts only on a click.
if(frm.ShowDialog()==DialogResult.OK){
// The font of the existing TextFormat is replaced by one built from the chosen family and style and
// the previous size. Other settings held by the mapper, such as alignment or text colour, are kept.
fm.TextFont=new System.Drawing.Font(frm.CurrentFontFamily,currentFont!=null?currentFont.Size:(float)NumFontSize.NumValue,
frm.CurrentStyle,
System.Drawing.GraphicsUnit.Pixel);
// The same mapper instance is assigned back by name, after it was already changed in place.
ObjectUtils.SetPropertyValue(mCurrentObject,"TextFormat",fm);
ObjectUpdated();
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnBoldText_Click"]/Base/*' />
/// <summary>
/// Contiene las acciones a realizar para ajustar el texto en negrita
/// </summary>
/// <param name="sender">The Control that throws this event</param>
/// <param name="e">An EventArgs parameter</param>
public void BtnBoldText_Click(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
FontMapper fm=(FontMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"TextFormat");
Font tmp=fm.TextFont;
// Bold is toggled by comparing the whole style, not a flag. Bold becomes Regular, while Regular,
// Italic, or Bold with Italic all become plain Bold.
FontStyle fs=fm.TextFont.Style;
if(fs==FontStyle.Bold)
{
fs=FontStyle.Regular;
}
else
{
fs=FontStyle.Bold;
}
// A new Font replaces the old one, keeping family and size, in pixel units.
fm.TextFont=new System.Drawing.Font(tmp.FontFamily,tmp.Size,fs,System.Drawing.GraphicsUnit.Pixel);
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnItalicText_Click"]/Base/*' />
/// <summary>
/// Contiene las acciones a realizar para ajustar el texto en cursiva
/// </summary>
/// <param name="sender">The Control that throws this event</param>
/// <param name="e">An EventArgs parameter</param>
public void BtnItalicText_Click(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
FontMapper fm=(FontMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"TextFormat");
// Mirrors the Bold toggle: only a style exactly Italic becomes Regular. Every other style becomes
// plain Italic.
FontStyle fs=fm.TextFont.Style;
if(fs==FontStyle.Italic)
{
fs=FontStyle.Regular;
}
else
{
fs=FontStyle.Italic;
}
Font tmp=fm.TextFont;
fm.TextFont=new System.Drawing.Font(tmp.FontFamily,tmp.Size,fs,System.Drawing.GraphicsUnit.Pixel);
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BackgroundTransparncyTrackBar_ValueChanged"]/Base/*' />
/// <summary>
/// Update the Background color Alpha canal
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void BackgroundTransparncyTrackBar_ValueChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
BrushMapper bm=(BrushMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"Brush");
// Inverts the bar back to alpha: a value of 55 gives 200, and 255 gives 0, a clear background.
bm.Alpha=(byte)System.Math.Abs(255-ChooseBackgroundTransparncyTrackBar.Value);
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BackgroundColorChooser_Click"]/Base/*' />
/// <summary>
/// Switch the background color of the chart object
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void BackgroundColorChooser_Click(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
BrushMapper bm=(BrushMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"Brush");
// The brush colour changes in place. Its alpha and style are kept.
bm.Color=ChooseBackgroundColor.Color;
// The track bar colour is kept in step so its preview matches.
ChooseBackgroundTransparncyTrackBar.Color=ChooseBackgroundColor.Color;
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BorderColorChooser_ColorChanged"]/Base/*' />
/// <summary>
/// Change the color of the drawing border line
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void BorderColorChooser_ColorChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
((TickerTextBase)mCurrentObject).LinePen.Color=ChooseBorderColor.Color;
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="ChkBackgroundColor_CheckedChanged"]/Base/*' />
/// <summary>
/// Change the state (checked/unchecked) of the background checkbox
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void ChkBackgroundColor_CheckedChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
BrushMapper bm=(BrushMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"Brush");
// A checked box gives a Solid brush and enables the colour and transparency controls. Unchecked
// gives Empty and disables both.
if(ChkBackgroundColor.Checked)
{
bm.BrushStyle=BrushMapperStyle.Solid;
ChooseBackgroundColor.Enabled=true;
ChooseBackgroundTransparncyTrackBar.Enabled=true;
}
else
{
bm.BrushStyle=BrushMapperStyle.Empty;
ChooseBackgroundColor.Enabled=false;
ChooseBackgroundTransparncyTrackBar.Enabled=false;
}
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="ChkBorder_CheckedChanged"]/Base/*' />
/// <summary>
/// Change the state (checked/unchecked) of the border checkbox
/// </summary>
/// <param name="sender">The control that has thrown the event</param>
/// <param name="e">An EventArgs parameter</param>
public void ChkBorder_CheckedChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
// Turning the border off sets the pen alpha to 0. Turning it on sets 255, whatever alpha the pen
// had before.
if(ChkBorder.Checked==false)
{
((TickerTextBase)mCurrentObject).LinePen.Alpha=0;
ChooseBorderColor.Enabled=false;
}
else
{
((TickerTextBase)mCurrentObject).LinePen.Alpha=255;
ChooseBorderColor.Enabled=true;
}
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnSetDefault_Click"]/Base/*' />
/// <summary>
/// Set the new values for the selected object as defaults for new instances
/// </summary>
private void BtnSetDefault_Click(){
// The result is set so callers see the dialog as accepted.
DialogResult=DialogResult.OK;
//Set the new values as default new instances values
TechnicalDrawingDefaultsManager.Instance.UpdateDefaults(ref mCurrentObject);
//Save the defaults to a config file
TechnicalDrawingDefaultsManager.Instance.SaveDefaults();
//Cierra el diálogo de propiedades
Close();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="CmboTxtDirection_SelectedIndexChanged"]/Base/*' />
/// <summary>
/// When the Text Direction combo box selected index change it updates the selected drawing Direction Text property
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void CmboTxtDirection_SelectedIndexChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
// Index 0 writes DirectionLtr true and any other index writes false, matching
// FillTextDirectionItems.
if(CmboTxtDirection.SelectedIndex==0){
ObjectUtils.SetPropertyValue(mCurrentObject,"DirectionLtr",true);
}
else{
ObjectUtils.SetPropertyValue(mCurrentObject,"DirectionLtr",false);
}
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="CmboBorderShape_SelectedIndexChanged"]/Base/*' />
/// <summary>
/// When the border shape combo selected index change, it updates the shape of the border
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void CmboBorderShape_SelectedIndexChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
// Index 0 means a rectangular border and index 1 an elliptical one, matching FillBorderShapeItems.
if(CmboBorderShape.SelectedIndex==0){
ObjectUtils.SetPropertyValue(mCurrentObject,"BorderShapeRectangle",true);
}
else{
ObjectUtils.SetPropertyValue(mCurrentObject,"BorderShapeRectangle",false);
}
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="CmboTextAlignement_SelectedValueChanged"]/Base/*' />
/// <summary>
/// Updates the Alignement of the object text
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void CmboTextAlignement_SelectedValueChanged(object sender,EventArgs e){
if(mIsLoading==true)
{
return;
}
FontMapper fm=(FontMapper)ObjectUtils.GetPropertyValue(mCurrentObject,"TextFormat");
// The item's stored value is an enum name such as "Near". It is parsed case-insensitively, so the
// captions can be swapped or localized without changing the alignment stored.
Common.ExtendedComboBoxItem comboItem=(Common.ExtendedComboBoxItem)CmboTxtAlignement.SelectedItem;
fm.Alignment=(StringAlignment)Enum.Parse(typeof(StringAlignment),comboItem.ItemValue,true);
ObjectUpdated();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnRestoreDrawingDefautls_Click"]/Base/*' />
/// <summary>
/// Get the default drawing configurations and update the edited drawing to those settings
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void BtnRestoreDrawingDefautls_Click(object sender,EventArgs e){
// Nothing happens unless the user answers Yes. The drawing then gets its default configuration and
// the chart is redrawn. Any stored defaults for it are deleted and saved, and the dialog closes
// through the OK path, where the apply-settings combo still takes effect.
if(FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(FormTextHelper.ArabizingFormText("Confirm message",0),"",FormTextHelper.ArabizingFormText("Are you sure you want to restore the default settings?",1)),this,false)==DialogResult.Yes){
//Get the settings for this drawing
TechnicalDrawings.DrawingConfigurations.RestoreDefaults(mCurrentObject);
//Update the chart and property dialog with the new settings
ObjectUpdated();
//Remove any default configuration for this drawing
TechnicalDrawingDefaultsManager.Instance.DeleteDefaults(mCurrentObject);
//Save the defaults to a config file
TechnicalDrawingDefaultsManager.Instance.SaveDefaults();
//Close the dialog
BtnOk_Click(null,null);
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnCloseForm_Paint"]/Base/*' />
/// <summary>
/// Paint the close button over the form
/// </summary>
/// <param name="sender">The control that has thrown the event</param>
/// <param name="e">An PaintEventArg parameter</param>
public void BtnCloseForm_Paint(object sender,PaintEventArgs e){
try{
// Centres the image in the 20x20 button. For example, a 12x12 image is drawn at (4,4).
System.Drawing.Rectangle rect=new System.Drawing.Rectangle((int)(BtnCloseForm.Width/2d-mCloseImage.Width/2d),(int)(BtnCloseForm.Height/2d-mCloseImage.Height/2d),mCloseImage.Width,mCloseImage.Height);
// When the mouse is not over the button, the image is drawn at 0.7 opacity. When it is, the image
// is drawn at full opacity.
if(mIsMouseOverClose==false)
{
DrawingUtils.drawAlphaImage(e.Graphics,mCloseImage,rect,0.7f);
}
else{
e.Graphics.DrawImageUnscaledAndClipped(mCloseImage,rect);
}
}
catch(Exception ex){
// Errors during painting are logged and not thrown, so a bad image does not break painting of the
// form.
ServerLogger.ServerLogger.Instance.LogError(ex);
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnClose_MouseEnter"]/Base/*' />
/// <summary>
/// Set the flag to indicates that the mouse is over the close button and redraws the control canvas
/// </summary>
/// <param name="sender">The Control that has thrown the event</param>
/// <param name="e">EventArg parameter</param>
public void BtnClose_MouseEnter(object sender,EventArgs e){
mIsMouseOverClose=true;
// Invalidate forces a repaint, so the button switches to the full-opacity image.
BtnCloseForm.Invalidate();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnClose_MouseLeave"]/Base/*' />
/// <summary>
/// Set the flag to indicates that the mouse is not over the close button and redraws the control canvas
/// </summary>
/// <param name="sender">The Control that has thrown the event</param>
/// <param name="e">EventArg parameter</param>
public void BtnClose_MouseLeave(object sender,EventArgs e){
mIsMouseOverClose=false;
// Repaints with the dimmed image.
BtnCloseForm.Invalidate();
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="BtnClose_Click"]/Base/*' />
/// <summary>
/// Close (cancel) the dialog
/// </summary>
/// <param name="sender">The control that has thrown the event</param>
/// <param name="e">And EventArgs parameter</param>
public void BtnClose_Click(object sender,EventArgs e){
// Closing from the header works like Cancel and reverts the drawing.
BtnCancel_Click(null,null);
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="PnlHeader_Paint"]/Base/*' />
/// <summary>
/// Change the header routine
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void PnlHeader_Paint(object sender,PaintEventArgs e){
try{
using(System.Drawing.Pen pen=new System.Drawing.Pen(ObtaRia.Main.CurrentTheme.Chart_Properties_Window_Border_Color,1)){
// Draws the separator on the header's last pixel row, Y = 39 for a height of 40.
e.Graphics.DrawLine(pen,new System.Drawing.Point(0,PnlHeader.Height-1),new System.Drawing.Point(PnlHeader.Width,PnlHeader.Height-1));
}
}
catch(Exception ex){
ServerLogger.ServerLogger.Instance.LogError(ex);
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="PnlFooter_Paint"]/Base/*' />
/// <summary>
/// Change the footer routine
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public void PnlFooter_Paint(object sender,PaintEventArgs e){
try{
using(System.Drawing.Pen pen=new System.Drawing.Pen(ObtaRia.Main.CurrentTheme.Chart_Properties_Window_Border_Color,1)){
// Draws the separator on the footer's first row, marking where the body ends.
e.Graphics.DrawLine(pen,new System.Drawing.Point(0,0),new System.Drawing.Point(PnlFooter.Width,0));
}
}
catch(Exception ex){
ServerLogger.ServerLogger.Instance.LogError(ex);
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="OnShown"]/Base/*' />
/// <summary>
/// Set the focus to the txt for editing the text when the object properties dialog is shown
/// </summary>
/// <param name="e"></param>
protected override void OnShown(EventArgs e){
base.OnShown(e);
// The text box exists only when the drawing has a Text property, hence the null check.
if(TxtUserText!=null)
{
TxtUserText.Focus();
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="OnPaint"]/Base/*' />
protected override void OnPaint(System.Windows.Forms.PaintEventArgs e){
// Painting is handed to a shared helper, which receives this form.
DrawingUtils.paintMe(this,e);
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="DoPaintMe"]/Base/*' />
/// <summary>
/// Paint the user control
/// </summary>
public void DoPaintMe(PaintEventArgs e){
try{
// base.OnPaint raises the normal Paint event. A 1-pixel gray outline is then drawn at Width - 1
// and Height - 1, so its right and bottom edges stay inside the form.
base.OnPaint(e);
e.Graphics.DrawRectangle(System.Drawing.Pens.Gray,0,0,this.Width-1,this.Height-1);
}
catch(Exception ex){
ServerLogger.ServerLogger.Instance.LogError(ex);
}
}
#region "IPainter Members"
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="IsShown"]/Base/*' />
public bool IsShown{
get{
// The form counts as shown whenever it is visible.
return this.Visible;
}
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="OnSchedule"]/Base/*' />
public void OnSchedule(){
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="PostHide"]/Base/*' />
public void PostHide(){
// Hiding through this interface works like Cancel, so the drawing is reverted.
BtnCancel_Click(null,null);
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="PostShow"]/Base/*' />
public void PostShow(System.Windows.Forms.Control parent){
// Nothing happens if the dialog is already visible. Otherwise it opens modally, with the given
// control as owner, and the call blocks until it closes.
if(Visible)
{
return;
}
ShowDialog(parent);
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="ReInvalidate"]/Base/*' />
public void ReInvalidate(){
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="ReShow"]/Base/*' />
public void ReShow(){
}
/// <include file='IntellisenceXMLDoc/TextObjectPropertiesDialog.xml' path='IntellisenceXMLDoc/TextObjectPropertiesDialog[@name="Priority"]/Base/*' />
public int Priority{
get{
// A fixed priority of 1 is reported to whatever schedules these painters.
return 1;
}
}
#endregion
}
}
