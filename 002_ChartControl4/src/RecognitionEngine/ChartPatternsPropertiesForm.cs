/*
 * Builds a fixed-size dialog with one PatternSettingsControl per pattern, stacked top to bottom in
 * a panel, plus an OK button. Change events from those controls only set the NeedReload and
 * NeedRedraw flags. The caller reads the flags after ShowDialog returns and decides whether to
 * rerun recognition or just repaint. SetFocus has to be called before the form is shown, because
 * OnShown is where the panel scrolls to the matching control and selects it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using Common;
using FenvoVo.CustomControls.TreeView;

namespace ChartControl4.RecognitionEngine
{
    public class ChartPatternsPropertiesForm : CustomDialogBox
    {

        /// <summary>
        /// Used only by the OK handler, which asks its ChartWinControl1 to redraw.
        /// </summary>
        private TickerChartChartControl _chartControl;
        /// <summary>
        /// Set when any settings control raises PatternVisibityChanged, telling the caller that
        /// recognition must run again.
        /// </summary>
        private bool _need_reload;
        /// <summary>
        /// Set by a colour change, which needs only a repaint and not a new search.
        /// </summary>
        private bool _need_redraw;

        internal CustomPanel panel;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk;

        public bool NeedReload{
            get{return _need_reload; }
            set{_need_reload = value;}
        }

        public bool NeedRedraw{
            get{return _need_redraw; }
            set{_need_redraw = value;}
        }


        /// <summary>
        /// InitDesigner must run first because it creates the panel the controls are added to. Each
        /// control is placed at the sum of the heights above it, so controls 40 high land at y 0,
        /// 40 and 80.
        /// </summary>
        public ChartPatternsPropertiesForm(TickerChartChartControl chartControl, PatternCollection patterns){
            this._chartControl = chartControl;
            this.InitDesigner();
            int y_offset = 0;
            foreach(Pattern pt in patterns){
                PatternSettingsControl ctrl =new PatternSettingsControl(this, pt);
                ctrl.Location = new Point(0, y_offset);
                ctrl.PatternVisibityChanged += PatternProprtyChanged;
                ctrl.PatternColorChanged += PatternColorChanged;
                y_offset += ctrl.Height;
                this.panel.Controls.Add(ctrl);
            }
            // Runs after InitDesigner and replaces the plain OK text that InitDesigner assigned.
            this.TitleText = FormTextLocalizer.ArabizingFormText(FenvoVo.Properties.Strings._PROPERTIES, 1);
            this.btnOk.Text = FormTextLocalizer.ArabizingFormText(FenvoVo.Properties.Strings._OK, 2);

        }


        private void InitDesigner()
        {


            this.panel = new CustomPanel();
            this.btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();



            this.SuspendLayout();


            this.Size = new Size(360, 400);

            panel.Location = new Point(8, 36);
            panel.Size = new Size(345, 315);
            panel.BackColor = Color.Transparent;


            btnOk.Size = new Size(80, 30);
            btnOk.Text = FenvoVo.Properties.Strings._OK;
            // Centres the button under the panel: x = 360/2 - 80/2 = 140, y = 36 + 315 + 10 = 361.
            btnOk.Location = new Point(this.Width / 2 - btnOk.Width / 2, panel.Location.Y + panel.Height + 10);
            btnOk.Click += btnOk_Clicked;
            btnOk.NonResizableFont = true;








            this.Controls.Add(panel);
            this.Controls.Add(btnOk);

            this.ResumeLayout(false);
            this.PerformLayout();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            if (GlobalFlags.IsArabic)
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }




        /// <summary>
        /// Requests a chart redraw whether or not anything changed, then closes.
        /// </summary>
        private void btnOk_Clicked(object sender, EventArgs e){
            this._chartControl.ChartWinControl1.NeedRedraw();
            this.Close();
        }

        private Pattern _focused_pattern;
        /// <summary>
        /// Only stores the pattern; it has an effect only if set before OnShown runs.
        /// </summary>
        public void SetFocus(Pattern pt){
            this._focused_pattern = pt;
        }

        /// <summary>
        /// The panel's layout is forced first so each control's Top is final before it is used as a
        /// scroll value. Matching goes through Pattern.Equals, which compares names, and the loop
        /// does not stop early, so every control whose pattern has that name gets selected.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.panel.PerformLayout();
            if (this._focused_pattern != null){
                foreach (Control ctrl in panel.Controls)
                {
                    if ((ctrl as PatternSettingsControl).Pattern.Equals(this._focused_pattern))
                    {
                        this.panel.VerticalScroll.LoadValuesFromOwner();
                        this.panel.VerticalScroll.Value = ctrl.Top;
                        (ctrl as PatternSettingsControl).SetSelected(true);
                    }
                }
            }

        }



        /// <summary>
        /// Wired to PatternVisibityChanged on every settings control.
        /// </summary>
        private void PatternProprtyChanged(object sender, EventArgs args){
            this.NeedReload = true;
        }

        /// <summary>
        /// Wired to PatternColorChanged on every settings control.
        /// </summary>
        private void PatternColorChanged(object sender, EventArgs args){
            this.NeedRedraw = true;
        }


    }
}
