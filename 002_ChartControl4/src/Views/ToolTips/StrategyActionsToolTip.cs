/*
 * Declares the strategy-actions chart tooltip, which adds no drawing of its own: it reports its
 * tooltip type, aligns to its parent's top centre, uses the theme's extra-small font, and is
 * served as one shared instance recreated after disposal.
 */
using FenvoVo.ToolTips;

namespace ChartControl4.Views.ToolTips
{
    public class StrategyActionsToolTip : ChartCustomToolTipBase
    {
        public override FenvoVo.ToolTips.ToolTipType ToolTipType
        {
            get
            {
                return ToolTipType.StrategyActions;
            }

        }

        private static StrategyActionsToolTip instance;
        public static StrategyActionsToolTip Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new StrategyActionsToolTip();
                }
                return instance;
            }
        }

        public StrategyActionsToolTip()
            : base()
        {
            Alignment = FenvoVo.ToolTips.ToolTipAlignment.TopCenterParent;
            this.Font = ObtaRia.Main.CurrentTheme.XXSmallFont.Font;
        }
    }
}
