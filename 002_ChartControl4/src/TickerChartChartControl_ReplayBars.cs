/*
 * Runs bar replay on the chart. The constructor hooks the chart's paint, mouse and key events and
 * the replay panel's settings event, and private fields keep the replay position.
 * EnterReplayBarsMode takes a snapshot of the chart data, counts the trailing bars with NaN volume
 * and creates a timer; each tick calls Skip, which advances currentChartIndex and has the data
 * layer append one bar, or calls Finish near the end. While reset mode is on, hovering the chart
 * body shades everything right of the cursor and draws a vertical line there, and a left click
 * picks the new start bar and crops the history to it. Play, pause, step, speed and finish come
 * from the panel icons or from the Space, Right and Escape keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4.GaldaTix.CustomControls;
using ChartControl4.Views.Controls.CustomControls.ReplayBars;
using Common;
using Common.ServerLogger;
using TA_Lib_Core;
using TickerChartLib;
using TickerChartLib.TickerForm;
using Keys = System.Windows.Forms.Keys;

namespace ChartControl4
{
    public  class TickerChartChartControl_ReplayBars
    {
        #region Fields
        /// <summary>
        /// Owner that gives access to the chart window, the replay panel, the drawing tools and the
        /// data layer.
        /// </summary>
        private TickerChartChartControl _TickerChartChartControl;
        /// <summary>
        /// Shaded area running from the cursor x to the right edge of the chart clip rectangle,
        /// down to the panel's top. Empty means nothing is drawn.
        /// </summary>
        private Rectangle lineRectangle;
        /// <summary>
        /// Snapshot taken on entry. Its Count is the total number of bars the replay can reach.
        /// </summary>
        private ReplayBarsInitialData replayBarsInitialData;
        /// <summary>
        /// Index of the last bar shown. The value 0 means no start has been chosen yet, and Finish
        /// sets it to Count so that the next Play restarts from chosenStartIndex.
        /// </summary>
        private int currentChartIndex;
        /// <summary>
        /// Start bar picked by the last click. While it is 0, Escape does not leave reset mode.
        /// </summary>
        private int chosenStartIndex;
        /// <summary>
        /// Despite its name, this holds how many bars at the end have NaN volume. Skip stops that
        /// many bars, plus one, before Count.
        /// </summary>
        private int lastNotNullVolumeValueIndex;
        /// <summary>
        /// Created on entry and set to null on exit; Pause and Finish check it for null.
        /// </summary>
        private Timer replayBarsTimer;
        #endregion

        public TickerChartChartControl_ReplayBars(TickerChartChartControl tickerChartChartControl)
        {
            _TickerChartChartControl = tickerChartChartControl;
            _TickerChartChartControl.ChartWinControl1.NativePaint +=
                new NativePaintHandler(ChartWinControl1_NativePaint);
            _TickerChartChartControl.ChartWinControl1.MouseMove += new MouseEventHandler(ChartWinControl1_MouseMove);
            _TickerChartChartControl.ChartWinControl1.MouseUp += new MouseEventHandler(ChartWinControl1_MouseUp);
            _TickerChartChartControl.ChartWinControl1.MouseLeave += new EventHandler(ChartWinControl1_MouseLeave);
            _TickerChartChartControl.ChartWinControl1.KeyUp += new KeyEventHandler(ChartWinControl1_KeyUp);
            _TickerChartChartControl.ReplayBarsPanelControl.SettingsChanged += new ReplayBarsPanelControl.SettingsChangedEventHandler(ReplayBarsPanelControl_SettingsChanged);
        }

        #region Event handlers
        /// <summary>
        /// Paints the reset overlay only when the chart is not designing, replay mode is on, the
        /// mouse is over the chart body and the panel is in reset mode. Exceptions are logged
        /// rather than raised out of the paint call.
        /// </summary>
        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            try
            {
                if (_TickerChartChartControl.ChartWinControl1.Designing)
                    return;
                if (!_TickerChartChartControl.ChartWinControl1.InReplayingMode)
                    return;
                switch (_TickerChartChartControl.GetHitInfo.HitType)
                {
                    case FormulaHitType.ChartBody:
                        if (_TickerChartChartControl.ReplayBarsPanelControl.InResetMode)
                        {
                            DrawResetLineOnChart(e.Graphics);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Fills lineRectangle with the chart background colour at alpha 150, which dims the bars
        /// to the right of the cursor. It then draws a 2 px line along the rectangle's left edge.
        /// </summary>
        private void DrawResetLineOnChart(Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, _TickerChartChartControl.ChartControlProperties.Chart_Area_BackgroundColor)))
            {
                g.FillRectangle(brush, lineRectangle);

            }
            Point topPoint = new Point(lineRectangle.X, lineRectangle.Y);
            // MouseMove always sets Y to 0, so the bottom point falls at Height, the panel's top.
            Point bottomPoint = new Point(lineRectangle.X, lineRectangle.Height - lineRectangle.Y);
            using (Pen p = new Pen(ObtaRia.Main.CurrentTheme.Chart_ReplayBars_LineColor, 2f))
            {
                g.DrawLine(p, topPoint, bottomPoint);
            }
        }

        /// <summary>
        /// Leaving the chart body, or not being in reset mode, clears the overlay. Otherwise the
        /// rectangle follows the cursor; for example, cursor x 300 with a clip width of 1000 gives
        /// a rectangle 700 px wide.
        /// </summary>
        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (!_TickerChartChartControl.ChartWinControl1.InReplayingMode)
                {
                    return;
                }
                if (_TickerChartChartControl.GetHitInfo.HitType != FormulaHitType.ChartBody||!_TickerChartChartControl.ReplayBarsPanelControl.InResetMode)
                {
                    ResetCurrentState();
                    return;
                }

                // Compares against the previous rectangle before it is replaced. A purely vertical
                // move keeps the same X and causes no repaint.
                bool needRedraw = lineRectangle.IsEmpty||lineRectangle.X!=e.X;
                int actualWidth = _TickerChartChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Width - e.X;
                // Using the panel's Top as the height stops the shading above the replay panel.
                int actualHeight =_TickerChartChartControl.ReplayBarsPanelControl.Top;
                lineRectangle = new Rectangle(e.X, 0, actualWidth, actualHeight);
                if (needRedraw)
                {
                    _TickerChartChartControl.ChartNeedRedraw();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Clears the overlay, and repaints only if there was something drawn to remove.
        /// </summary>
        private void ResetCurrentState()
        {
            bool needRedraw = lineRectangle != Rectangle.Empty;
            lineRectangle = Rectangle.Empty;
            if (needRedraw)
            {
                _TickerChartChartControl.ChartNeedRedraw();
            }
        }

        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (_TickerChartChartControl.ChartWinControl1.Designing)
                    return;
                if (!_TickerChartChartControl.ChartWinControl1.InReplayingMode)
                    return;
                if (e.Button != MouseButtons.Left)
                    return;
                if (_TickerChartChartControl.GetHitInfo.HitType != FormulaHitType.ChartBody)
                    return;
                if (!_TickerChartChartControl.ReplayBarsPanelControl.InResetMode)
                    return;
                // This leaves reset mode only when a start bar is found. If none is found, reset
                // mode stays on, but the crop below still runs with the unchanged
                // currentChartIndex.
                ResetReplayBarsStartIndex();
                //
                // apply cropped historical data
                //
                CroppedHistoricalData(); 
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            ResetCurrentState();
        }

        /// <summary>
        /// Works only in replay mode. Escape leaves reset mode once a start has been chosen. Space
        /// toggles play and pause except in reset mode. Right steps one bar only while paused, not
        /// in reset mode, and not finished.
        /// </summary>
        private void ChartWinControl1_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (!_TickerChartChartControl.ChartWinControl1.InReplayingMode)
                return;

                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        if (chosenStartIndex == 0)
                            return;
                        if (!_TickerChartChartControl.ReplayBarsPanelControl.InResetMode)
                            return;
                        HandleResetStateChanged();
                        _TickerChartChartControl.ChartNeedRedraw();
                        break;
                    case Keys.Space:

                        if (_TickerChartChartControl.ReplayBarsPanelControl.InResetMode)
                            return;

                        if (_TickerChartChartControl.ReplayBarsPanelControl.InPausedMode)
                        {
                            Play();
                        }
                        else
                        {
                            Pause();
                        }
                        break;
                    case Keys.Right:
                        if (_TickerChartChartControl.ReplayBarsPanelControl.InResetMode)
                            return;
                        if (!_TickerChartChartControl.ReplayBarsPanelControl.InPausedMode)
                            return;
                        if (_TickerChartChartControl.ReplayBarsPanelControl.Finished)
                            return;
                        Skip();
                        break;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

       

        /// <summary>
        /// After any panel action, focus returns to the chart so that its KeyUp handler keeps
        /// receiving keys.
        /// </summary>
        private void ReplayBarsPanelControl_SettingsChanged(ReplayBarsSettingsIconType iconType)
        {
            switch (iconType)
            {
                case ReplayBarsSettingsIconType.Reset:
                    Reset();
                    break;
                case ReplayBarsSettingsIconType.Play:
                    Play();
                    break;
                case ReplayBarsSettingsIconType.Pause:
                    Pause();
                    break;
                case ReplayBarsSettingsIconType.Speed:
                    ChangeSpeed();
                    break;
                case ReplayBarsSettingsIconType.Skip:
                    Skip();
                    break;
                case ReplayBarsSettingsIconType.Finish:
                    Finish();
                    break;
            }
            _TickerChartChartControl.ChartWinControl1.Focus();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Pauses playback first, then flips reset mode, so pressing reset while already in reset
        /// mode turns it off.
        /// </summary>
        private void Reset()
        {
            if (!_TickerChartChartControl.ReplayBarsPanelControl.InPausedMode)
            {
                Pause();
            }
            HandleResetStateChanged();
        }
    
        /// <summary>
        /// If Finish has moved the index to Count, replay restarts from the chosen start bar with
        /// freshly cropped data. Any selected drawing is deselected and the quick editor dialog is
        /// hidden before the timer starts.
        /// </summary>
        private void Play()
        {
            if (currentChartIndex >= replayBarsInitialData.Count)
            {
                ResumeFromPreviousChosenStartIndex();
            }
            _TickerChartChartControl.ReplayBarsPanelControl.InPausedMode = false;
            if (_TickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject != null)
            {
                _TickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = null;
                _TickerChartChartControl.ChartNeedRedraw();
            }
            if (QuickDrawingsPropertiesEditorDialog.IsShown)
            {
                _TickerChartChartControl.ChartElementsSyncronizer.Hide(
                    QuickDrawingsPropertiesEditorDialog.GlobalForm);
            }
            replayBarsTimer.Start();
        }

        /// <summary>
        /// Clears the finished flag so the panel again allows stepping.
        /// </summary>
        private void ResumeFromPreviousChosenStartIndex()
        {
            _TickerChartChartControl.ReplayBarsPanelControl.Finished = false;
            currentChartIndex = chosenStartIndex;
            CroppedHistoricalData();
         
        }

        private void Pause()
        {
            _TickerChartChartControl.ReplayBarsPanelControl.InPausedMode = true;
            if (replayBarsTimer != null)
            {
                replayBarsTimer.Stop();
            }
        }

        /// <summary>
        /// Timer intervals are in milliseconds, so the panel's speed value is the delay between
        /// bars.
        /// </summary>
        private void ChangeSpeed()
        {
            replayBarsTimer.Interval = _TickerChartChartControl.ReplayBarsPanelControl.SpeedValue;
        }
  
        /// <summary>
        /// Advances one bar and appends it, or finishes near the end. For example, with Count 500
        /// and 3 trailing NaN-volume bars, skipPoint is 4 and bars are appended while the index is
        /// below 496; reaching 496 calls Finish. Once the index is at or past Count, nothing
        /// happens.
        /// </summary>
        private void Skip()
        {
            currentChartIndex++;
            int maximumCalcBars = replayBarsInitialData.Count;
            if (currentChartIndex < maximumCalcBars)
            {
                int skipPoint = lastNotNullVolumeValueIndex + 1;
                if (currentChartIndex < maximumCalcBars - skipPoint)
                {
                    HandleAddNewDataPacket();
                }
                else
                {
                    Finish();
                }
            }
        }
   
        /// <summary>
        /// Marks replay finished and stops the timer. If bars remain, it reloads the snapshot from
        /// the current index and moves the index to Count. It then keeps the visible bar span and
        /// scrolls to the end: a view over bars 100 to 180 gives a span of 80, so with Count 500
        /// the view becomes bars 419 to 499.
        /// </summary>
        private void Finish()
        {
            _TickerChartChartControl.ReplayBarsPanelControl.Finished = true;
            if (replayBarsTimer != null)
            {
                replayBarsTimer.Stop();
            }
            if (currentChartIndex < replayBarsInitialData.Count)
            {
                _TickerChartChartControl.TickerChartControl_Data.ReloadReplayBarsInitialData(replayBarsInitialData, currentChartIndex);
                currentChartIndex = replayBarsInitialData.Count;
            }
            int rateCount = Math.Abs(_TickerChartChartControl.ChartWinControl1.Chart.DateToIndex(_TickerChartChartControl.ChartWinControl1.Chart.EndTime) -
                  _TickerChartChartControl.ChartWinControl1.Chart.DateToIndex(_TickerChartChartControl.ChartWinControl1.Chart.StartTime));
            int currentPosition = replayBarsInitialData.Count - 1;
            int newStartIndex = currentPosition - rateCount;
            _TickerChartChartControl.ChartWinControl1.StartTime = _TickerChartChartControl.ChartWinControl1.Chart.IndexToDate(newStartIndex);
            _TickerChartChartControl.ChartWinControl1.EndTime = _TickerChartChartControl.ChartWinControl1.Chart.IndexToDate(currentPosition);
            
        }
     
        /// <summary>
        /// Reads the time under the cursor from the HPeriod series. It walks back from the last bar
        /// while times are not earlier than that time, which leaves the earliest bar of that
        /// trailing run. The new start is taken only when none has been chosen yet or when it is
        /// earlier than the current index, so a later click only leaves reset mode.
        /// </summary>
        private void ResetReplayBarsStartIndex()
        {
            _TickerChartChartControl.ReplayBarsPanelControl.Finished = false;
            double cursorTime = _TickerChartChartControl.ChartWinControl1.Chart.DataProvider[OHLCBaseValues.HPeriod][_TickerChartChartControl.GetHitInfo.CursorPos];
            int newCalcStartIndex = -1;
            for (int i = replayBarsInitialData.Count - 1; i >= 0; i--)
            {
                if (_TickerChartChartControl.ChartWinControl1.Chart.DataProvider[OHLCBaseValues.HPeriod][i] < cursorTime)
                    break;
                newCalcStartIndex = i;
            }
            if (newCalcStartIndex == -1)
                return;

            if (currentChartIndex == 0 || newCalcStartIndex < currentChartIndex)
            {
                currentChartIndex = newCalcStartIndex;
                chosenStartIndex = newCalcStartIndex;
            }
            HandleResetStateChanged();
        }
   
        /// <summary>
        /// Passes one past the current index, together with the trailing NaN-volume count, for the
        /// data layer to crop the history.
        /// </summary>
        public void CroppedHistoricalData()
        {
            _TickerChartChartControl.TickerChartControl_Data.ReplayBarsCroppedData(currentChartIndex + 1, lastNotNullVolumeValueIndex);
        }

        /// <summary>
        /// Turns on replay mode, cancels any drawing in progress, and clears the drawing tool when
        /// drawings are locked. It also switches a select-cursor zoom mode back to normal.
        /// </summary>
        public void EnterReplayBarsMode()
        {
            _TickerChartChartControl.ChartWinControl1.InReplayingMode = true;
            if (_TickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager != null)
            {
                _TickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.CancelCurrentDrawingOperation();
                if (_TickerChartChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing)
                {
                    _TickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.ObjectType = null;
                    _TickerChartChartControl.ChartWinControl1.Designing = false;
                }
            }
            if (_TickerChartChartControl.ChartWinControl1.MouseZoomMode ==
               TickerChartLib.TickerForm.MouseZoomMode.SelectCursor)
            {
                _TickerChartChartControl.ChartWinControl1.MouseZoomMode =
                    TickerChartLib.TickerForm.MouseZoomMode.Normal;
            }
            // Flips reset mode, so entry ends in reset mode, ready for a start pick, only if the
            // panel was not already in it.
            HandleResetStateChanged();
            currentChartIndex = 0;
            chosenStartIndex = 0;
            // Grouped data is applied before the snapshot, so the snapshot holds the same bars
            // that the chart shows.
            _TickerChartChartControl.TickerChartControl_Data.ApplyGroupedChartData();
            replayBarsInitialData = new ReplayBarsInitialData(_TickerChartChartControl.ChartWinControl1.Chart.DataProvider);
            lastNotNullVolumeValueIndex = 0;
            // Counts NaN volumes from the end: if the last three are NaN and the fourth from the
            // end is not, the count is 3.
            for (int i = replayBarsInitialData.Count - 1; i >= 0; i--)
            {
                if (!Double.IsNaN(replayBarsInitialData.VolumeValue[i]))
                    break;
                lastNotNullVolumeValueIndex++;
            }
           
            InitReplayBarsTimer();
        }

        /// <summary>
        /// The timer is only created here; Play starts it.
        /// </summary>
        private void InitReplayBarsTimer()
        {
            replayBarsTimer = new Timer
            {
                Interval = _TickerChartChartControl.ReplayBarsPanelControl.SpeedValue
            };
            replayBarsTimer.Tick += ReplayBarsTimer_Tick;
        }

        /// <summary>
        /// Each tick advances one bar, the same as the Right key.
        /// </summary>
        void ReplayBarsTimer_Tick(object sender, EventArgs e)
        {
            Skip();
        }

        private void HandleAddNewDataPacket()
        {
            _TickerChartChartControl.TickerChartControl_Data.AddReplayBarPacket(replayBarsInitialData, currentChartIndex, lastNotNullVolumeValueIndex);
        }

        /// <summary>
        /// Leaves reset mode if it is on, re-enables scrolling and marks replay finished. It then
        /// stops and drops the timer before the data layer updates its future-bar minimum.
        /// </summary>
        public void ExitReplayBarsMode()
        {
            _TickerChartChartControl.ChartWinControl1.InReplayingMode = false;
            if (_TickerChartChartControl.ReplayBarsPanelControl.InResetMode)
                HandleResetStateChanged();
            _TickerChartChartControl.HScrollBar.Enabled = true;
            _TickerChartChartControl.ReplayBarsPanelControl.Finished = true;
            if (replayBarsTimer != null)
            {
                replayBarsTimer.Stop();
                replayBarsTimer = null;
            }
            _TickerChartChartControl.TickerChartControl_Data.UpdateMinimumFutureBars();
        }

        /// <summary>
        /// Flips reset mode and sets the matching mouse mode. While replaying, the scroll bar is
        /// enabled only in reset mode, so the user can scroll to pick a start but not during
        /// playback.
        /// </summary>
        private void HandleResetStateChanged()
        {
            _TickerChartChartControl.ReplayBarsPanelControl.InResetMode =
                !_TickerChartChartControl.ReplayBarsPanelControl.InResetMode;
            if (_TickerChartChartControl.ReplayBarsPanelControl.InResetMode)
            {
                _TickerChartChartControl.ChartWinControl1.MouseReplayingMode =
                    MouseReplayingMode.Reset;
            }
            else
            {
                _TickerChartChartControl.ChartWinControl1.MouseReplayingMode =
                    MouseReplayingMode.Normal;
            }
            _TickerChartChartControl.ApplyCurrentCursor(ChartCursor.Default);
            if (_TickerChartChartControl.ChartWinControl1.InReplayingMode)
            {
                _TickerChartChartControl.HScrollBar.Enabled =
                    _TickerChartChartControl.ReplayBarsPanelControl.InResetMode;
            }
        }

        #endregion
    }
}
