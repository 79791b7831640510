/*
 * Edits a drawing's list of split levels and the pen used for each, reaching the drawing's arrays
 * by reflection through properties named by an optional prefix plus "SplitLevels",
 * "PenMappersList" and "Lables". After construction, FillSplitsSettings builds the view: it sorts
 * the levels together with their pens, writes both arrays back to the drawing, and lays out one
 * row per level in the panel. If the drawing has a Lables property, each row is a titled
 * LineSettingsControl and there is no add section. Otherwise each row is a removable
 * RemoveSplitSettingsControl, with an AddSplitSettingsControl below for new levels. Row events
 * change the pens in place or replace the level arrays, rebuild the rows and raise
 * MultiSplitsSettingsUpdated, SplitsAdded or SplitsRemoved; levels are stored as fractions and
 * shown multiplied by 100.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using ObtaRia;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ChartControl4.Views.Controls.CustomControls.LineSettings;
using ChartControl4.Views.Controls.CustomControls.SplitSettings;
using System.Reflection;
using Arabizer = ChartControl4.FormTextLocalizer;
using RalreVel.TickerDrawing.TechnicalDrawing;



namespace ChartControl4.Views.Controls.CustomControls.MultiSplitsSettings
{
    public partial class MultiSplitsSettingsControl : UserControl
    {
        #region Events
        /// <summary>
        /// Raised after any pen or level change made through a row, so the owner can redraw the
        /// drawing.
        /// </summary>
        public event MultiSplitsSettingsUpdatedEventHandler MultiSplitsSettingsUpdated;
        /// <summary>
        /// Raised from the finally block of the remove handler, so it fires even when the removed
        /// value was not found in the array.
        /// </summary>
        public event SplitsRemovedEventHandler SplitsRemoved;
        /// <summary>
        /// Raised only after the enlarged arrays have been stored and the rows rebuilt.
        /// </summary>
        public event SplitsAddedEventHandler SplitsAdded;
        public delegate void MultiSplitsSettingsUpdatedEventHandler();
        public delegate void SplitsRemovedEventHandler(object sender);
        public delegate void SplitsAddedEventHandler(object sender);
        #endregion

        #region Delegates
        /// <summary>
        /// Rounds a value to the given number of decimal places. It must be assigned before
        /// removable rows are built or a level is added or edited, because those paths call it
        /// without a null check.
        /// </summary>
        public delegate double DelegateRoundAccordingToMarketHandler(double value, int preferredDecimalPlaces);
        public DelegateRoundAccordingToMarketHandler DelegateRoundAccordingToMarket;
        #endregion

        /// <summary>
        /// Formatter handed to each removable row; it is also used to put a row's previous value
        /// back into its text box when an edit is rejected as a duplicate.
        /// </summary>
        SplitSettings.RemoveSplitSettingsControl.DelegateFormatDoubleValue DelegateFormatDoubleValue;
        BaseObject Drawing;
        /// <summary>
        /// Each of these is null when the drawing has no property with that name. A null pLables
        /// selects the removable-row mode with the add section.
        /// </summary>
        PropertyInfo pSplitLevels, pPenMappersList, pLables;

        #region Main Methods
        /// <summary>
        /// The name prefix selects which property set is edited, e.g. name "Upper" reads
        /// UpperSplitLevels; the default empty prefix reads plain SplitLevels.
        /// </summary>
        public MultiSplitsSettingsControl(BaseObject drawing, SplitSettings.RemoveSplitSettingsControl.DelegateFormatDoubleValue delegateFormatDoubleValue, string name = "")
        {
            DelegateFormatDoubleValue = delegateFormatDoubleValue;
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            SetControlsDirection();

            Drawing = drawing;
            // Property lookup uses the runtime type of the drawing, so subclasses that declare
            // these properties are found.
            pSplitLevels = Drawing.GetType().GetProperty(name + "SplitLevels");
            pPenMappersList = Drawing.GetType().GetProperty(name + "PenMappersList");
            pLables = Drawing.GetType().GetProperty(name + "Lables");

            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Creates the child controls top to bottom, placing each one below the previous one's
        /// Bottom. The add control is created here but only added to Controls later by
        /// FillSplitsSettings, and only in removable-row mode.
        /// </summary>
        private void InitDesigner()
        {
            BackColor = Color.Transparent;

            #region Title
            lblTitle = new CustomLabel();

            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            lblTitle.LabelForeColor = Main.CurrentTheme.MultiSplitsSettingsControl_Label_ForeColor;

            lblTitle.Size = new Size(100, 18);
            lblTitle.NonResizableFont = true;
            #endregion

            #region Current splits
            pnlSplits = new CustomPanel();
            pnlSplits.Location = new Point(15, lblTitle.Bottom + 5);
            pnlSplits.Size = new Size(308, 337);

            // The maximum size caps the height that FillSplitsPanel later assigns from the row
            // count.
            pnlSplits.MaximumSize = new Size(308, 337);
            #endregion

            #region Horizontal Line & New split text
            csepHorizentalLine = new CustomHorizentalSeparator();
            csepHorizentalLine.Location = new Point(15, pnlSplits.Bottom + 5);
            csepHorizentalLine.Size = new Size(pnlSplits.Width, 1);
            csepHorizentalLine.BackColor = Main.CurrentTheme.MultiSplitsSettingsControl_HorizontalLine_Color;

            lblNewSplit = new CustomLabel();
            lblNewSplit.BackColor = Color.Transparent;
            lblNewSplit.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            lblNewSplit.LabelForeColor = Main.CurrentTheme.MultiSplitsSettingsControl_Label_ForeColor;

            lblNewSplit.Location = new Point(0, csepHorizentalLine.Bottom + 5);
            lblNewSplit.Size = new Size(115, 18);
            lblNewSplit.NonResizableFont = true;
            #endregion

            acNewSplit = new AddSplitSettingsControl();         
            acNewSplit.Location = new Point(15, lblNewSplit.Bottom);

            // Adding stays disabled until the text box holds a numeric value that is not already a
            // stored level.
            acNewSplit.EnableAll = false;

            this.Controls.Add(lblTitle);
            this.Controls.Add(pnlSplits);

            this.Controls.Add(csepHorizentalLine);
            this.Controls.Add(lblNewSplit);
        }

        private void SetControlsText()
        {
            lblTitle.Text = Arabizer.ArabizingFormText("Splits", 84);
            lblNewSplit.Text = Arabizer.ArabizingFormText("Add New Line", 85);
        }

        /// <summary>
        /// Mirrors each control horizontally for right-to-left layout using newLeft = Width -
        /// controlWidth - oldLeft. For example, with a control Width of 340, the panel (width 308,
        /// left 15) moves to 340 - 308 - 15 + 1 = 18.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            lblTitle.Left = this.Width - lblTitle.Width - lblTitle.Left;
            pnlSplits.Left = this.Width - pnlSplits.Width - pnlSplits.Left + 1;
            csepHorizentalLine.Left = this.Width - csepHorizentalLine.Width - csepHorizentalLine.Left;
            lblNewSplit.Left = this.Width - lblNewSplit.Width - lblNewSplit.Left;
            acNewSplit.Left = this.Width - acNewSplit.Width - acNewSplit.Left;
        }

        /// <summary>
        /// Builds the row for level i. Labels come from Drawing while pens come from mainCtype;
        /// every caller passes the drawing or a row's Tag, which holds the same drawing. Label mode
        /// needs the labels and pens arrays to be at least as long as the levels array.
        /// </summary>
        private Control CreateSplitColorControl(float[] splits, Point loc, object mainCtype, int i)
        {
            Control splitControl = null;
            PenMapper[] pensList = (PenMapper[])pPenMappersList.GetValue(mainCtype, null); 
            if (pLables != null)
            {
                string[] label = (string[])pLables.GetValue(Drawing, null); 
                LineSettingsControl lineSettingsControl = new LineSettingsControl() { Title = label[i] };
                lineSettingsControl.SetProperties(pensList[i]);
                lineSettingsControl.SettingsChanged += LineSettingsControl_SettingsChanged;
                splitControl = lineSettingsControl;          
            }
            else
            {
                // The displayed value is the fraction times 100, rounded to 3 places (0.382
                // becomes 38.2). The raw fraction is kept separately so removal can find the exact
                // stored entry.
                RemoveSplitSettingsControl splitSettingControl = new RemoveSplitSettingsControl(DelegateFormatDoubleValue)
                {
                    SplitValue = (float)DelegateRoundAccordingToMarket(splits[i] * 100, 3),
                    OriginalSplitValue = splits[i]
                };
                splitSettingControl.SetProperties(pensList[i]);
                splitSettingControl.Tag = Drawing;
                splitSettingControl.SplitSettingsColorsUpdated += SplitControl_SplitSettingsColorsUpdated;
                splitSettingControl.SplitSettingsUpdated += SplitControl_SplitSettingsUpdated;
                splitSettingControl.SplitSettingsRemoved += SplitControl_SplitSettingsRemoved;
                splitControl = splitSettingControl;
            }
            splitControl.Location = loc;

            // When mirroring inside the panel, the visible vertical scrollbar width is subtracted
            // so a row does not sit underneath the scrollbar.
            int VerticalScrollShownWidth = 0;
            if (pnlSplits.VerticalScroll.Visible)
                VerticalScrollShownWidth = pnlSplits.VerticalScroll.Width;
            if (GlobalFlags.IsArabic)
                splitControl.Location = new Point((pnlSplits.Width - splitControl.Width - splitControl.Location.X - VerticalScrollShownWidth),
                                                                                splitControl.Location.Y);        
   
            // Anchoring to the reading-direction side keeps rows aligned when the panel is
            // resized.
            splitControl.Anchor = AnchorStyles.Top | (GlobalFlags.IsArabic ? AnchorStyles.Right : AnchorStyles.Left);
            return splitControl;
        }

        /// <summary>
        /// Sorts the levels ascending, then recreates one row per level at 40 px spacing. The row
        /// handlers use a row's TabIndex as its array index, which relies on rows being added to
        /// the cleared panel in this sorted order.
        /// </summary>
        private void FillSplitsPanel(object mainCtype)
        {  
            try
            {
                DrawingUtils.beginUpdate(pnlSplits);

                Point nextLocation = new Point(10, 0);
                float[] splits = (float[])pSplitLevels.GetValue(Drawing, null);
                PenMapper[] pensList = (PenMapper[])pPenMappersList.GetValue(Drawing, null);

                float tempSplit = 0;
                PenMapper tempPen = null;

                int itr;

                // Exchange sort that swaps pens in lockstep so each pen stays with its level. For
                // example, levels [0.618, 0.382] with pens [A, B] become [0.382, 0.618] with pens
                // [B, A].
                for (itr = 0; itr <= splits.Length - 1; itr++)
                {
                    for (int j = itr + 1; j < splits.Length; j++)
                    {
                        if (splits[itr] > splits[j])
                        {
                            tempSplit = splits[itr];
                            splits[itr] = splits[j];
                            splits[j] = tempSplit;

                            tempPen = pensList[itr];
                            pensList[itr] = pensList[j];
                            pensList[j] = tempPen;
                        }
                    }
                }

                // Writing both arrays back keeps the drawing in sorted order whether or not the
                // getter returned the drawing's own array.
                pSplitLevels.SetValue(Drawing, splits, null);
                pPenMappersList.SetValue(Drawing, pensList, null);

                if (pnlSplits != null)
                {
                    pnlSplits.Controls.Clear();
                    for (itr = 0; itr <= splits.Length - 1; itr++)
                    {
                        Control newSplitControl = CreateSplitColorControl(splits, nextLocation, mainCtype, itr);                     
                        pnlSplits.Controls.Add(newSplitControl);
                        nextLocation = new Point(nextLocation.X, nextLocation.Y + 40);
                    }
                }
                DrawingUtils.endUpdate(pnlSplits);

                // The panel height is the row count times 40 (3 rows give 120), limited by the
                // panel's maximum size of 337.
                pnlSplits.Height = nextLocation.Y;   
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Connects the add control to its handlers and tags it with the drawing.
        /// FillSplitsSettings calls this only while the add control is not yet among Controls, so
        /// the handlers are attached once.
        /// </summary>
        private void FillNewSplit()
        {
            try
            {
                acNewSplit.LineColor = Main.CurrentTheme.ColorPickerControl_Blue;
                acNewSplit.SplitSettingsAdded += SplitControl_SplitSettingsAdded;
                acNewSplit.txtValue.InnerTextBox.TextChanged += NewSplitController_InnerTextBox_TextChange;
                acNewSplit.Tag = Drawing;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Public entry point that rebuilds the rows and then relayouts everything below the panel,
        /// because the panel height changes with the number of levels. The control's own height
        /// ends 20 px below the last visible part.
        /// </summary>
        public void FillSplitsSettings()
        {
            try
            {
                object mainCtype = Drawing;
                FillSplitsPanel(mainCtype);
                // On the first call in removable mode, the add section is attached and shown. In
                // label mode, the separator and the "new line" label are hidden instead.
                if (this.Controls.Contains(acNewSplit) == false && pLables == null)
                {
                    FillNewSplit();
                    this.Controls.Add(acNewSplit);
                    csepHorizentalLine.Visible = true;
                    lblNewSplit.Visible = true;
                }
                else if (pLables != null)
                {
                    csepHorizentalLine.Visible = false;
                    lblNewSplit.Visible = false;
                }

                if (csepHorizentalLine.Visible)
                {
                    csepHorizentalLine.Top = pnlSplits.Bottom + 5;
                    lblNewSplit.Top = csepHorizentalLine.Bottom + 5;
                    acNewSplit.Top = lblNewSplit.Bottom;

                    Height = acNewSplit.Bottom + 20;
                }
                else
                {
                    this.Height = pnlSplits.Bottom + 20;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
 
        /// <summary>
        /// Returns true when the typed percentage, divided by 100, exactly equals a stored level,
        /// and puts focus on the text for correction. Empty text returns false. The comparison is
        /// exact float equality, so "38.2" matches only if the stored float is the same value.
        /// </summary>
        private bool checkIfLineExists()
        {
            float[] splits = (float[])pSplitLevels.GetValue(Drawing, null);
            if (string.IsNullOrEmpty(acNewSplit.txtValue.InnerTextBox.Text))
                return false;
            float splitValue = ConversionUtils.ToFloat(acNewSplit.txtValue.InnerTextBox.Text);
            splitValue = (float)(splitValue / 100d);
            foreach (float s in splits)
            {
                if (splitValue.Equals(s))
                {
                    acNewSplit.txtValue.Focus();
                    acNewSplit.txtValue.SelectAll();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps a pattern index 0–4 to Solid, Dash, Dot, DashDot and DashDotDot; any other value
        /// falls back to Solid.
        /// </summary>
        private DashStyle SetPenDashStyle (int pattern)
        {
            DashStyle dash = DashStyle.Solid;
            switch (pattern)
            {
                case 0:
                    dash = DashStyle.Solid;
                    break;
                case 1:
                    dash = DashStyle.Dash;
                    break;
                case 2:
                    dash = DashStyle.Dot;
                    break;
                case 3:
                    dash = DashStyle.DashDot;
                    break;
                case 4:
                    dash = DashStyle.DashDotDot;
                    break;
            }
            return dash;
        }

        #endregion

        #region Splits Management

        /// <summary>
        /// Applies a removable row's width, colour and dash style to the pen at that row's index,
        /// changing the pen object inside the array the getter returned. Alpha is not copied on
        /// this path, unlike the label-mode handler.
        /// </summary>
        private void SplitControl_SplitSettingsColorsUpdated(object sender)
        {
            RemoveSplitSettingsControl splitControl = (RemoveSplitSettingsControl)sender;
            PenMapper[] pensList = (PenMapper[])pPenMappersList.GetValue(Drawing, null);
            pensList[splitControl.TabIndex].Width = splitControl.LineSize;
            pensList[splitControl.TabIndex].Color = splitControl.LineColor;

            DashStyle dash = SetPenDashStyle(splitControl.LinePattern);
            pensList[splitControl.TabIndex].DashStyle = dash;

            HandleMultiSplitsSettingsUpdated();
        }

        /// <summary>
        /// Rejects an edited value that equals another row's displayed percentage and restores the
        /// row's old text. Otherwise it stores value / 100 rounded to 4 places (typing 50 stores
        /// 0.5), then rebuilds the rows, which re-sorts them.
        /// </summary>
        private void SplitControl_SplitSettingsUpdated(object sender)
        {
            RemoveSplitSettingsControl splitControl = (RemoveSplitSettingsControl)sender;
            var changedSplitValue = ConversionUtils.ToFloat(splitControl.txtValue.Text);

            // Every panel child is cast to the removable row type, which holds because this
            // handler exists only in removable-row mode.
            foreach (RemoveSplitSettingsControl tempSplitControl in pnlSplits.Controls)
            {
                // The TabIndex check keeps a row from counting itself as its own duplicate.
                if (changedSplitValue == tempSplitControl.SplitValue && splitControl.TabIndex != tempSplitControl.TabIndex)
                {
                    ((RemoveSplitSettingsControl)sender).txtValue.Text = DelegateFormatDoubleValue(splitControl.SplitValue);
                    return;
                }
            }

            splitControl.SplitValue = changedSplitValue;
            splitControl.OriginalSplitValue = changedSplitValue;
            float[] tmp = (float[])pSplitLevels.GetValue(Drawing, null);

            // Writes into the array returned by the getter; the rebuild that follows reads the
            // property again and stores the sorted result.
            tmp[splitControl.TabIndex] = (float)DelegateRoundAccordingToMarket(splitControl.SplitValue / 100, 4);
            FillSplitsPanel(splitControl.Tag);
            HandleMultiSplitsSettingsUpdated();
        }

        /// <summary>
        /// Appends a new level (percentage / 100, rounded to 3 places, so 23.6 becomes 0.236) with
        /// a pen built from the add control's settings. FillSplitsSettings then sorts it into
        /// place.
        /// </summary>
        private void SplitControl_SplitSettingsAdded(object sender)
        {
            try
            {

                AddSplitSettingsControl splitControl = (AddSplitSettingsControl)sender;
                pnlSplits.VerticalScroll.Value = pnlSplits.VerticalScroll.MinValue;
                // A NaN value means the add control has no usable number, so nothing is stored.
                if (float.IsNaN(splitControl.SplitValue))
                    return;
                float[] splits = (float[])pSplitLevels.GetValue(splitControl.Tag, null);
                PenMapper[] pens = (PenMapper[])pPenMappersList.GetValue(splitControl.Tag, null);

                float newSplitValue = (float)DelegateRoundAccordingToMarket(splitControl.SplitValue / 100, 3);

                PenMapper newPenMap = new PenMapper(splitControl.LineColor, splitControl.LineSize, (byte)splitControl.LineAlpha);

                newPenMap.DashStyle = SetPenDashStyle(splitControl.LinePattern);
                // Fresh arrays one element longer are built and assigned, so the drawing receives
                // new array instances rather than resized old ones.
                float[] NewFloatArray = new float[splits.Length + 1];
                PenMapper[] NewpensList = new PenMapper[pens.Length + 1];

                for (int i = 0; i < splits.Length; i++)
                {
                    NewFloatArray[i] = splits[i];
                    NewpensList[i] = pens[i];
                }
                NewFloatArray[NewFloatArray.Length - 1] = newSplitValue;
                NewpensList[NewpensList.Length - 1] = newPenMap;
                pSplitLevels.SetValue(splitControl.Tag, NewFloatArray, null);
                pPenMappersList.SetValue(splitControl.Tag, NewpensList, null);
                FillSplitsSettings();
                pnlSplits.VerticalScroll.Value = 0;
                if (SplitsAdded != null)
                    SplitsAdded(this);

                // After a successful add, the input is cleared and disabled until a new valid
                // value is typed.
                acNewSplit.EnableAll = false;
                acNewSplit.Clear();
                acNewSplit.txtValue.Focus();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Removes the first level exactly equal to the row's raw OriginalSplitValue, along with
        /// its pen. The finally block always rebuilds and raises SplitsRemoved, even when no level
        /// matched or an exception occurred.
        /// </summary>
        private void SplitControl_SplitSettingsRemoved(object sender)
        {
            int index = 0;
            try
            {
                RemoveSplitSettingsControl splitControl = (RemoveSplitSettingsControl)sender;
                float[] splits = (float[])pSplitLevels.GetValue(splitControl.Tag, null);
                PenMapper[] pensList = (PenMapper[])pPenMappersList.GetValue(splitControl.Tag, null);

                // find the item
                float currentSplitValue = splitControl.OriginalSplitValue;
                int restItemIndex = -1;
                for (int i = 0; i < splits.Length; i++)
                {
                    if (splits[i] == currentSplitValue)
                    {
                        restItemIndex = i;
                        break;
                    }
                }
                if (restItemIndex == -1)
                    return;

                index = restItemIndex;

                // Copy to a new array
                float[] newSplits = new float[splits.Length - 1];
                PenMapper[] newPensList = new PenMapper[pensList.Length - 1];

                int nextAvailableIndex = 0;

                for (int i = 0; i < splits.Length; i++)
                {
                    if (i != restItemIndex)
                    {
                        newSplits[nextAvailableIndex] = splits[i];
                        newPensList[nextAvailableIndex] = pensList[i];
                        nextAvailableIndex++;
                    }
                    // Stops once the shorter arrays are full; because a match was found, only one
                    // element is ever skipped.
                    if (nextAvailableIndex == newPensList.Length)
                        break;
                }

                // Save the new array
                pSplitLevels.SetValue(splitControl.Tag, newSplits, null);
                pPenMappersList.SetValue(splitControl.Tag, newPensList, null);

                // Redraw the list
                pnlSplits.Controls.Remove(splitControl);
                pnlSplits.VerticalScroll.Value = 0;

                // The removed level may be the value already typed in the add box, so adding is
                // re-enabled when that value no longer exists.
                if (checkIfLineExists() == false)
                    acNewSplit.EnableAll = true;

                acNewSplit.txtValue.Focus();
                acNewSplit.txtValue.SelectAll();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {

                FillSplitsSettings();
                if (SplitsRemoved != null)
                    SplitsRemoved(this);
                // Scrolls back to where the removed row was, using the first row's height times
                // the index. If the index is now past the end, the preceding row is used instead;
                // for example, with 5 rows of height 40, removing index 4 scrolls to 3 × 40 = 120.
                // When no level matched, index stays 0 and the view scrolls to the top.
                if (pnlSplits.Controls.Count == 0)
                {
                    pnlSplits.VerticalScroll.Value = 0;
                }
                else if (index < pnlSplits.Controls.Count)
                {
                    pnlSplits.VerticalScroll.Value = pnlSplits.Controls[0].Size.Height * index;

                }
                else
                {
                    index--;
                    if (index < 0)
                        pnlSplits.VerticalScroll.Value = 0;
                    else
                        pnlSplits.VerticalScroll.Value = pnlSplits.Controls[0].Size.Height * index;
                }
            }
        }
        #endregion

        #region my Events
        /// <summary>
        /// Disables adding on every numeric edit and re-enables it only when text / 100 matches no
        /// stored level. Non-numeric text returns early and leaves the enabled state unchanged.
        /// </summary>
        private void NewSplitController_InnerTextBox_TextChange(object sender, EventArgs e)
        {
            if (ConversionUtils.IsNumeric(acNewSplit.txtValue.InnerTextBox.Text) == false)
                return;
            acNewSplit.EnableAll = false;
            float[] splits = (float[])pSplitLevels.GetValue(Drawing, null);
            float splitValue = ConversionUtils.ToFloat(acNewSplit.txtValue.InnerTextBox.Text);
            splitValue = (float)(splitValue / 100d);
            foreach (float s in splits)
            {
                if (splitValue.Equals(s))
                {                   
                    return;
                }
            }
            acNewSplit.EnableAll = true;
        }

        /// <summary>
        /// Label-mode handler that copies width, colour, dash style, alpha and visibility from the
        /// row to the pen at its TabIndex. The propertyName argument is not used, so every setting
        /// is reapplied on each change.
        /// </summary>
        private void LineSettingsControl_SettingsChanged(object sender, string propertyName)
        {
            LineSettingsControl lineSettingsControl = (LineSettingsControl)sender;
            PenMapper[] pens = (PenMapper[])pPenMappersList.GetValue(Drawing, null);
            pens[lineSettingsControl.TabIndex].Width = lineSettingsControl.LineSize;
            pens[lineSettingsControl.TabIndex].Color = lineSettingsControl.LineColor;

            DashStyle dash = SetPenDashStyle(lineSettingsControl.LinePattern);
            pens[lineSettingsControl.TabIndex].DashStyle = dash;

            pens[lineSettingsControl.TabIndex].Alpha = Convert.ToByte(lineSettingsControl.LineAlpha);

            pens[lineSettingsControl.TabIndex].HidePen = !lineSettingsControl.IsLineVisible;

            HandleMultiSplitsSettingsUpdated();
        }

        /// <summary>
        /// Raises the update event only when there is at least one subscriber.
        /// </summary>
        private void HandleMultiSplitsSettingsUpdated()
        {
            if (MultiSplitsSettingsUpdated != null)
                MultiSplitsSettingsUpdated();
        }

        #endregion
    }
}
