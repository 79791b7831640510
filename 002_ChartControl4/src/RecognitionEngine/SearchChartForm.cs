/*
 * Provides a tool window that shows pattern-recognition results as a tree. The "All" node comes
 * first with the total match count and a settings button. After it comes one node per visible
 * pattern that has matches, each with one child per match, newest first. SearchChart asks the
 * chart control to run recognition and hands it LoadCurrentResult to rebuild the tree. Clicks
 * drive the shared Analyzer.Instance state (FocusedPattern, AllowRendering, SetHighlighted) and
 * the chart zoom. _focused_node and _first_search carry the user's selection across rebuilds. The
 * settings buttons open ChartPatternsPropertiesForm and then repaint or search again depending on
 * its flags.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.TreeView;
using FenvoVo.CustomControls.TreeView.Renderers;
using Common;
using ObtaRia;

namespace ChartControl4.RecognitionEngine
{
    public class SearchChartForm : CustomForm
    {
        
        /// <summary>
        /// Set by SetChart. SearchChart dereferences it, so SetChart must be called before the
        /// window is shown.
        /// </summary>
        private TickerChartChartControl mTickerChartControl;
        internal CustomTreeView tree_view;
        /// <summary>
        /// The patterns currently listed, rebuilt on every load.
        /// </summary>
        private PatternCollection _results;
        
        /// <summary>
        /// Tree node of the pattern the user focused. Across rebuilds it is matched by pattern name
        /// and swapped for the new node.
        /// </summary>
        private CustomTreeNode _focused_node;
        /// <summary>
        /// When false, the next pattern click first discards _focused_node. A load sets it true
        /// when it restores a focused pattern and false when none is kept.
        /// </summary>
        private bool _first_search;
        /// <summary>
        /// Last clicked match node, so its selection and check mark can be cleared on the next
        /// match click.
        /// </summary>
        private CustomTreeNode _current_match_node;
        
        

        public SearchChartForm()
        {
            _results = new PatternCollection ();
            this._first_search = true;
            this.InitDesigner();
            this.TitleText = FormTextLocalizer.ArabizingFormText(FenvoVo.Properties.Strings._SEARCH_CHAR, 0);
        }



        /// <summary>
        /// Searches at once if the window is already visible; otherwise OnShown starts the search.
        /// </summary>
        public void SetChart(TickerChartChartControl chartControl)
        {
            this.mTickerChartControl = chartControl;
            if (this.Visible)
                SearchChart();
        }

        private void InitDesigner(){
            this.tree_view = new CustomTreeView();

            this.SuspendLayout();

            int _padding = 15;


            this.Size = new Size(360, 400);

            tree_view.Location = new Point(_padding, 35);
            // Fills the window inside the padding: 360 - 30 = 330 wide and 400 - 35 - 15 = 350
            // high.
            tree_view.Size = new Size(this.Width - _padding * 2, this.Height - tree_view.Location.Y - _padding);
            tree_view.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            tree_view.ExpandOnClick = false;
            tree_view.CanUserExpand = false;
            tree_view.BackColor = System.Drawing.Color.Transparent;
            ((NormalTreeRenderer)tree_view.TreeRenderer).ColorTextFromParent = true;



            this.Controls.Add(tree_view);
            if (GlobalFlags.IsArabic)
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ResumeLayout(false);
            this.PerformLayout();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
        }


        protected override void OnShown(EventArgs e)
        {
        
            base.OnShown(e);
            SearchChart();
        }


        #region Search & Results



        public void SearchClick(object sender, EventArgs e){
     

            SearchChart();
        }

        /// <summary>
        /// Rendering stays off and the focus stays cleared until LoadCurrentResult sets them again.
        /// That method is passed to RunPatternRecognition as the handler for the results.
        /// </summary>
        public void SearchChart(){
            Analyzer.Instance.AllowRendering = false;
            Analyzer.Instance.FocusedPattern = null;
            this.mTickerChartControl.RunPatternRecognition(this.LoadCurrentResult);
        }


        /// <summary>
        /// Rebuilds the whole tree. Node 0 is always "All". Patterns follow
        /// Analyzer.Instance.Patterns order, and only those that are visible and have at least one
        /// match are listed.
        /// </summary>
        private void LoadCurrentResult()
        {
            this.tree_view.Nodes.Clear();
            this._results.Clear();
            int pt_count = 0;


            // Records whether the previously focused pattern is still among the listed patterns.
            bool teh_selected_was_here = false;

            CustomTreeNode all_node = new CustomTreeNode();
            all_node.Text = FormTextLocalizer.ArabizingFormText(FenvoVo.Properties.Strings._ALL, 3);
            all_node.Click += AllPatternsClicked;
            this.tree_view.Nodes.Add(all_node);
            
            int total_matches=0;
           
            CustomTreeNodeControl settingsButtonNode;
            CustomTreeNodeControl labelNode;

            foreach(Pattern pt in Analyzer.Instance.Patterns){
                if (pt.Visible && pt.LastExecutionResult.Matches.Length > 0)
                {
             
                    CustomTreeNode pt_node = new CustomTreeNode();
                    pt_node.Text = pt.Name;
                    pt_node.Hoverable = true;
                    pt_node.CanUserCollaps = false;
                    pt_node.Tag = pt;
                    pt_node.Click += PatternNodeClicked;

                    CustomTreeNodeControl settingsButton = new CustomTreeNodeControl();
                    settingsButton.Image = Main.CurrentTheme.Chart_ObjectTree_Settings;
                    settingsButton.Tag = pt;
                    settingsButton.Click += PattenNodeSettingsClicked;
                   

                    CustomTreeNodeControl label = new CustomTreeNodeControl();
                    label.Text = FenvoVo.Properties.Strings._MATCHES + ": " + pt.LastExecutionResult.Matches.Length.ToString();
                    label.Enabled = false;
                    label.Font = Main.CurrentTheme.XSmallNumberFont.Font;

                    pt_node.Controls.Add(label); 
                    pt_node.Controls.Add(settingsButton);
                    


                    this._results.Add(pt);


                    // Matched by name because the node objects are recreated on every load.
                    if (this._focused_node != null && (this._focused_node.Tag as Pattern).Name == pt.Name)
                    {
                        teh_selected_was_here = true;
                        this._focused_node = pt_node;
                        pt_node.IsExpanded = true;
                    }

                    // Walks backwards, so matches at candles 5, 20 and 40 are listed as 40, 20, 5.
                    for (int i = pt.LastExecutionResult.Matches.Length - 1; i > -1; i--)
                    {
                        Pattern.PatternMatch match = pt.LastExecutionResult.Matches[i];
                        total_matches++;
                        CustomTreeNode child_node = new CustomTreeNode();
                        child_node.Font = Main.CurrentTheme.XXSmallFont.Font;
                        if (match.MatchType == Pattern.PatternMatchType.Bearish)
                            child_node.Image = Analyzer.Bearish;
                        else
                            child_node.Image = Analyzer.Bullish;
                        
                        child_node.Tag = match;
                        child_node.Click += MatchNodeClicked;


                        labelNode = new CustomTreeNodeControl();
                        // Labels the match with the x-axis text of its start candle, in the cursor
                        // format.
                        labelNode.Text = this.mTickerChartControl.ChartWinControl1.Chart.MainArea.AxisX.AxisXProvider.GetString(
                            this.mTickerChartControl.ChartWinControl1.Chart,
                            match.StartCandle, 
                            this.mTickerChartControl.ChartWinControl1.Chart.MainArea.AxisX.CursorFormat
                        );
                        labelNode.Enabled = false;
                        labelNode.Font = Main.CurrentTheme.XSmallNumberFont.Font;

                        // This label is Controls[0], which MatchNodeClicked later checks and
                        // unchecks.
                        child_node.Controls.Add(labelNode);
                        pt_node.ChildNodes.Add(child_node);
                        
                    }
                    this.tree_view.Nodes.Add(pt_node);
                    pt_count++;

                }
            }

            // There are three outcomes. If the focused pattern has disappeared, rendering is
            // turned off and _focused_node keeps the old node. If nothing was focused, "All" is
            // selected and every pattern renders. If the focused pattern is still there, it is
            // restored and rendered alone.
            if (this._focused_node != null && !teh_selected_was_here)
            {
                Analyzer.Instance.FocusedPattern = null;
                Analyzer.Instance.AllowRendering = false;
            }
            else if(!teh_selected_was_here){
                this._first_search = false;
                this.SetNode0Selection(true);
                Analyzer.Instance.FocusedPattern = null;
                Analyzer.Instance.AllowRendering = true;
                this._focused_node = null;
            }else{
                this._first_search = true;
                this.SetNode0Selection(false);
                Analyzer.Instance.FocusedPattern = (Pattern)this._focused_node.Tag;
                Analyzer.Instance.AllowRendering = true;
            }



            //OPT BUTTON
            settingsButtonNode = new CustomTreeNodeControl();
            // A null Tag opens the properties form without focusing a pattern.
            settingsButtonNode.Image = Main.CurrentTheme.Chart_ObjectTree_Settings;
            settingsButtonNode.Tag = null;
            settingsButtonNode.Click += PattenNodeSettingsClicked;


            //TOTAL MATCHES 
            labelNode = new CustomTreeNodeControl();
            // The sum of the matches over the listed patterns only.
            labelNode.Text = FenvoVo.Properties.Strings._MATCHES + ": " + total_matches.ToString();
            labelNode.Enabled = false;
            labelNode.Font = Main.CurrentTheme.XSmallNumberFont.Font;

            all_node.Controls.Add(labelNode);
            all_node.Controls.Add(settingsButtonNode); 

    
        

            tree_view.Refresh();
            this.mTickerChartControl.ChartNeedRedraw();
        }


        /// <summary>
        /// Node 0 is the "All" node.
        /// </summary>
        private void SetNode0Selection(bool selected){
            this.tree_view.Nodes[0].IsExpanded = selected;
            this.tree_view.Nodes[0].Selected = selected;
        }

        /// <summary>
        /// Clears any focused pattern and highlight, then shows every pattern.
        /// </summary>
        private void AllPatternsClicked(object sender, EventArgs e){

            if (this._focused_node != null)
            {
                this._focused_node.IsExpanded = false;
                Analyzer.Instance.SetHighlighted(null, Pattern.PatternMatch.Empty);
                this._focused_node = null;
            }

            this.SetNode0Selection(true);

            Analyzer.Instance.FocusedPattern = null;
            Analyzer.Instance.AllowRendering = true;
            this.mTickerChartControl.ChartNeedRedraw();
        }

        /// <summary>
        /// Clicking the focused pattern again unfocuses it: the node is deselected and collapsed,
        /// the focus and highlight are cleared, the zoom is reset and "All" is selected again. This
        /// is batched between beginUpdate and endUpdate. Clicking any other pattern node focuses
        /// and expands it, renders only that pattern and resets the zoom.
        /// </summary>
        private void PatternNodeClicked(object sender, EventArgs e){
            CustomTreeNode node = (CustomTreeNode)sender;
            if (!_first_search){
                _focused_node = null;
                _first_search = true;
            }

            if (this._focused_node == node)
            {
                Common.DrawingUtils.beginUpdate(tree_view.TreeView);
                    _focused_node.Selected = false;
                    _focused_node.IsExpanded = false;
                    _focused_node = null;
                    _first_search = false;
                    Analyzer.Instance.FocusedPattern = null;
                    Analyzer.Instance.SetHighlighted(null, Pattern.PatternMatch.Empty);
                    this.mTickerChartControl.TickerChartControl_Zoom.Chart_ZoomReset();
                    this.SetNode0Selection(true);
                    tree_view.TreeView.ResetFocus();
                Common.DrawingUtils.endUpdate(tree_view.TreeView);
                return;
            }
                
                SetNode0Selection(false);
                tree_view.ExpandNode(node, _focused_node);
                this._focused_node = node;
                Analyzer.Instance.AllowRendering = true;
                Analyzer.Instance.FocusedPattern = (node.Tag as Pattern);
                Analyzer.Instance.SetHighlighted(null, Pattern.PatternMatch.Empty);
                this.mTickerChartControl.TickerChartControl_Zoom.Chart_ZoomReset();
            

            
        }


        /// <summary>
        /// A repeated click on the same match does nothing. Otherwise the previous match node is
        /// unselected and unchecked, the chart zooms to the match's start candle, and the match is
        /// highlighted under its parent's pattern.
        /// </summary>
        private void MatchNodeClicked(object sender, EventArgs e){
            CustomTreeNode node = (CustomTreeNode)sender;
            if (this._current_match_node == node)
                return;

            if (this._current_match_node != null){
                this._current_match_node.Selected = false;
                this._current_match_node.Controls[0].Checked = false;
            }
            Pattern.PatternMatch match = (Pattern.PatternMatch)node.Tag;
            this.mTickerChartControl.TickerChartControl_Zoom.ZoomToBar(match.StartCandle);
            Analyzer.Instance.SetHighlighted((node.Parent.Tag as Pattern), match);

            this._current_match_node = node;


            this._current_match_node.Selected = true;
            node.Controls[0].Checked = true;
        }



        /// <summary>
        /// Opens the modal properties form offset up and to the left by 20% of this window's size:
        /// at (500, 300) with size 360x400 it lands at (428, 220). Afterwards a colour change
        /// triggers a repaint, and a visibility change reruns recognition the same way SearchChart
        /// does.
        /// </summary>
        private void PattenNodeSettingsClicked(object sender, EventArgs e){
            CustomTreeNodeControl ctnc = (CustomTreeNodeControl)sender;

            
            
            ChartPatternsPropertiesForm frm = new ChartPatternsPropertiesForm(this.mTickerChartControl, Analyzer.Instance.Patterns);
            frm.StartPosition = FormStartPosition.Manual;
            frm.Bounds = new Rectangle(
                Point.Round(new PointF(this.Location.X - base.Width * 0.2f, this.Location.Y - base.Height * 0.2f)),
                new Size(frm.Width, frm.Height)
            );
            if (ctnc.Tag != null)
                frm.SetFocus((Pattern)ctnc.Tag);
            frm.ShowDialog(this);
            if (frm.NeedRedraw)
                this.mTickerChartControl.ChartNeedRedraw();

            if (frm.NeedReload)
            {
                Analyzer.Instance.AllowRendering = false;
                Analyzer.Instance.FocusedPattern = null;
                this.mTickerChartControl.RunPatternRecognition(this.LoadCurrentResult);
            }
        }

        #endregion



        /// <summary>
        /// Closing turns pattern rendering off and clears the focus, then redraws the chart.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Analyzer.Instance.AllowRendering = false;
            Analyzer.Instance.FocusedPattern = null;
            this.mTickerChartControl.ChartNeedRedraw();
        }

    }
}
