/*
 * Sets the expanded or collapsed state and the highlight state of each dock content's auto-hide
 * toolbar whenever content is activated. The dock panel's toolbar visibility mode picks the rule:
 * ShowAll expands focusable contents, HideAll collapses them, and any other mode expands the
 * active pane and active document pane and collapses the rest. After each expand or collapse,
 * setToolbarActiveStatus ranks the content against the same panel's active pane content, active
 * content, active document and tab-maximize toggle.
 */
using FenvoVo.AutoHideToolbar;

using TickerChartDocking.Docking;

namespace TickerChartDocking.Docking
{
    public class AutoHideToolBarManager
    {
        #region Public properties



        /// <summary>
        /// Set once by the constructor; every activity check reads the active pane, content and
        /// document from this panel.
        /// </summary>
        DockPanel m_dockPanel;
        public DockPanel DockPanel
        {
            get { return m_dockPanel; }
        }

        #endregion

        public AutoHideToolBarManager(DockPanel dockPanel)
        {
            this.m_dockPanel = dockPanel;
        }


        public void DockContent_Activated()
        {
            // With no active content the method returns before touching any toolbar, so toolbars
            // keep their current state.
            if( DockPanel.ActiveContent == null)
                return;

            if( DockPanel.ToolbarVisibility == ToolbarVisibleState.ShowAll)
            {
                foreach (DockContent content in DockPanel.Contents)
                {
                    if (content.DockHandler.Focusable)
                    {
                        // Floating contents are expanded even when not marked collapsed; docked
                        // ones only when marked Collapse.
                        if( content.IsFloat || content.AutoHideToolbarExpansionState == AutoHideToolbarExpansionState.Collapse)
                            content.Expand_Click(null,null);
                        setToolbarActiveStatus(content);
                    }
                }
            }
            else if( DockPanel.ToolbarVisibility == ToolbarVisibleState.HideAll)
            {
                foreach (DockContent content in DockPanel.Contents)
                {
                    if (content.DockHandler.Focusable)
                    {
                        // In HideAll mode toolbars not yet marked collapsed are sent through
                        // Collapse_Click; collapsed ones are left as they are.
                        if (content.AutoHideToolbarExpansionState != AutoHideToolbarExpansionState.Collapse)
                            content.Collapse_Click(null, null);
                        setToolbarActiveStatus(content);
                    }
                }
            }
            else
            {
                // Set Acitve
                foreach (DockPane pane in DockPanel.Panes)
                {
                    // A pane that is both the active pane and the active document pane is handled
                    // here, so the document-pane branch below runs only for a separate pane.
                    if (pane == DockPanel.ActivePane)
                    {
                        foreach (DockContent content in DockPanel.ActivePane.Contents)
                        {
                            if (content.DockHandler.Focusable)
                            {
                                content.Expand_Click(null, null);
                                setToolbarActiveStatus(content);
                            }
                        }
                    }
                    else if (pane == DockPanel.ActiveDocumentPane && DockPanel.ActiveDocumentPane != null)
                    {
                        foreach (DockContent content in DockPanel.ActiveDocumentPane.Contents)
                        {
                            if (content.DockHandler.Focusable)
                            {
                                content.Expand_Click(null, null);
                                setToolbarActiveStatus(content);
                            }
                        }
                    }
                    else
                    {
                        // This branch has no Focusable check, so non-focusable contents in
                        // inactive panes are also collapsed and re-ranked; floating ones keep
                        // their expansion.
                        foreach (DockContent content in pane.Contents)
                        {
                            if( !content.IsFloat)
                                content.Collapse_Click(null, null);
                            setToolbarActiveStatus(content);
                        }
                    }
                }
                 // This second pass expands the non-floating focusable contents of the active
                 // document pane again, whether or not that pane was visited in the loop.
                 if (DockPanel.ActiveDocumentPane != null)
                    foreach (DockContent content in DockPanel.ActiveDocumentPane.Contents)
                    {
                        if (content.DockHandler.Focusable)
                        {
                            if( !content.IsFloat)
                                content.Expand_Click(null, null);
                            setToolbarActiveStatus(content);
                        }
                    }

            }


        }

        /// <summary>
        /// Deactivation changes nothing; toolbar states are only recomputed on the next activation.
        /// </summary>
        public void DockContent_Deactivated()
        {
        }


        /// <summary>
        /// Later checks override earlier ones, giving the order NoneActive &lt; SemiActive &lt; Active
        /// &lt; Maximized; a maximized document tab wins over all.
        /// </summary>
        private void setToolbarActiveStatus(DockContent content)
        {
            CustomAutoHideToolbar.ToolBarActiveState active = CustomAutoHideToolbar.ToolBarActiveState.NoneActive;
            // Content not yet placed in a pane gets no state change at all, not even NoneActive.
            if( content.DockHandler.Pane == null)
                return ;
            // Example: a tab that is its pane's active content while another content is the
            // panel's active one ends as SemiActive; if it is also a document while tab maximize
            // is toggled, it ends as Maximized.
            if (content == content.DockHandler.Pane.ActiveContent)
                active = CustomAutoHideToolbar.ToolBarActiveState.SemiActive;
            if (content == DockPanel.ActiveContent)
                active = CustomAutoHideToolbar.ToolBarActiveState.Active;
            if (content == DockPanel.ActiveDocument)
                active = CustomAutoHideToolbar.ToolBarActiveState.Active;
            if( content.DockState == DockState.Document && DockPanel.IsTabMaximizeToggled())
                active = CustomAutoHideToolbar.ToolBarActiveState.Maximized;

            // A Toolbar of another type makes this cast throw; a null Toolbar passes the cast and
            // is skipped below.
            CustomAutoHideToolbar toolbar = ((CustomAutoHideToolbar)content.Toolbar);
            if (toolbar != null)
            {
                // Floating is judged by DockState being Float here, not by IsFloat as in the
                // expand and collapse checks.
                toolbar.InFloatWindow = content.DockState == DockState.Float;
                toolbar.Active = active;
            }
        }
    }
}
