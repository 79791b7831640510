/*
 * Decides which grid columns get only a count summary, and whether a grid's selection is large
 * enough to summarize. A single lazily created instance holds a fixed list of column short names,
 * built once in the private constructor. IsColumnOnlyWithCountSummary checks that list first and
 * then asks the free-column service, so a non-numeric free column also counts as count-only.
 * HasManySelectedRowsOrCells is static and reads only the grid it is given, counting selected rows
 * or selected cells depending on the grid's selection mode. The public string constants name the
 * summary tooltip grid's column and rows, and the text used for a summary with no value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Renderer;
using TickerChartLive.Services.FreeColumns;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive_Properties;


namespace TickerChartLive.Services.ColumnsSummary
{
    /// <summary>
    /// Singleton holder of the count-only column names; the constructor is private, so callers
    /// reach the list only through Instance and the instance methods.
    /// </summary>
    public class ColumnsSummaryService
    {
        #region [ Members]
        /// <summary>
        /// The keys of the summary tooltip grid: the column that holds the summaries and its first
        /// two rows (count and sum; the third holds the average).
        /// </summary>
        public const string DefaultColumnKey = "DefaultColomnKey2";
        public const string FirstColumnRowKey = "riw/1";
        public const string SecondColumnRowKey = "riw/2";

        /// <summary>
        /// The text of a summary that has no value ("-", as its calculated values show it).
        /// </summary>
        public const string TextBlank = "-";


        //static variable
        private static ColumnsSummaryService _instance;
        /// <summary>
        /// Column names that get only a count summary, filled once in the constructor and not
        /// changed afterwards by this class; List.Contains compares with the default string
        /// equality (ordinal, case-sensitive), so a name must match an entry exactly, and each
        /// lookup scans the whole list.
        /// </summary>
        private readonly List<string> _onlyWithCountSummary;

        #endregion

        #region [ Properties]

        /// <summary>
        /// Returns the one shared instance, creating it on the first read; every later read returns
        /// that same object, so the list is built only once per process.
        /// </summary>
        public static ColumnsSummaryService Instance
        {
            get
            {
                // The field is null only until the first read, so construction and the list setup
                // run just on that first call.
                if (_instance == null)
                {
                    _instance = new ColumnsSummaryService();
                }
                return _instance;
            }
        }
        #endregion

        #region [ Constructor]

        /// <summary>
        /// Private so that Instance is the only place an object is created; it does nothing but
        /// fill the count-only list.
        /// </summary>
        private ColumnsSummaryService()
        {
            // Most entries are the ToString text of ProjectDictionary members, and a few are plain
            // literals such as "OTLPct" and "YTLHPct" written inline; both kinds are compared as
            // written against the column name passed to IsColumnOnlyWithCountSummary, so a renamed
            // column must be renamed here too, or it will silently fall back to the free-column
            // check.
            _onlyWithCountSummary = new List<string> { 
                ProjectDictionary.AlDabrNn_Short.ToString(), ProjectDictionary.ChgAlX_Short.ToString(),
                ProjectDictionary.ChgX_Short.ToString(), ProjectDictionary.ChgXBar_Short.ToString(),
                ProjectDictionary.ChgXPr_Short.ToString(), ProjectDictionary.ChgXPr4_Short.ToString(),
                ProjectDictionary.ChgXPr5_Short.ToString(), ProjectDictionary.Ext1_Short.ToString(),
                ProjectDictionary.Ext2_Short.ToString(), ProjectDictionary.ExtVal_Short.ToString(),
                ProjectDictionary.F1_Short.ToString(), ProjectDictionary.F2_Short.ToString(),
                ProjectDictionary.FxCntEx_Short.ToString(),ProjectDictionary.FxCntIn_Short.ToString(),
                ProjectDictionary.FxOccEx_Short.ToString(),ProjectDictionary.FxOccIN_Short.ToString(),
                ProjectDictionary.IdrGrt_Short.ToString(),ProjectDictionary.IdrLs_Short.ToString(),
                ProjectDictionary.KeyCnt_Short.ToString(),ProjectDictionary.KeyOcc_Short.ToString(),
                ProjectDictionary.LnrGrt_Short.ToString(),ProjectDictionary.LnrLs_Short.ToString(),
                ProjectDictionary.LT_Short.ToString(),ProjectDictionary.LW_Short.ToString(),
                ProjectDictionary.LWP_Short.ToString(),ProjectDictionary.MxDev_Short.ToString(),
                ProjectDictionary.MxDevr_Short.ToString(),ProjectDictionary.MxDvPt_Short.ToString(),
                ProjectDictionary.MxDvrPt_Short.ToString(),ProjectDictionary.Nr7_Short.ToString(),
                ProjectDictionary.Nr7Xb_Short.ToString(),ProjectDictionary.OTRBN_Short.ToString(),
                ProjectDictionary.OTRBN5P_Short.ToString(),ProjectDictionary.PctChgX4_Short.ToString(),
                ProjectDictionary.PctChgX5_Short.ToString(),ProjectDictionary.PctChgXB_Short.ToString(),
                ProjectDictionary.PctChgXP_Short.ToString(),ProjectDictionary.PL_Short.ToString(),
                ProjectDictionary.PW_Short.ToString(),ProjectDictionary.PWP_Short.ToString(),
                ProjectDictionary.RngXPr6_Short.ToString(),ProjectDictionary.RorGS_Short.ToString(),
                ProjectDictionary.RorSG_Short.ToString(),ProjectDictionary.RxRtSV_Short.ToString(),
                ProjectDictionary.RxRSV_V2_Short.ToString(),ProjectDictionary.RSV_LS_Short.ToString(),
                ProjectDictionary.SG_Short.ToString(),ProjectDictionary.SGL_Short.ToString(),
                ProjectDictionary.SL1_Short.ToString(),ProjectDictionary.SL1CnL_Short.ToString(),
                ProjectDictionary.SL1CnW_Short.ToString(),ProjectDictionary.SL1NpL_Short.ToString(),
                ProjectDictionary.SL1NpW_Short.ToString(),ProjectDictionary.SL2_Short.ToString(),
                ProjectDictionary.SL2CnL_Short.ToString(),ProjectDictionary.SL2CnW_Short.ToString(),
                ProjectDictionary.SL2NpL_Short.ToString(),ProjectDictionary.SL2NpW_Short.ToString(),
                ProjectDictionary.SL3_Short.ToString(),ProjectDictionary.SL3CnL_Short.ToString(),
                ProjectDictionary.SL3CnW_Short.ToString(),ProjectDictionary.SL3NpL_Short.ToString(),
                ProjectDictionary.SL3NpW_Short.ToString(),ProjectDictionary.SL4_Short.ToString(),
                ProjectDictionary.SL4CnL_Short.ToString(),ProjectDictionary.SL4CnW_Short.ToString(),
                ProjectDictionary.SL4NpL_Short.ToString(),ProjectDictionary.SL4NpW_Short.ToString(),
                ProjectDictionary.SL5_Short.ToString(),ProjectDictionary.SL5CnL_Short.ToString(),
                ProjectDictionary.SL5CnW_Short.ToString(),ProjectDictionary.SL5NpL_Short.ToString(),
                ProjectDictionary.SL5NpW_Short.ToString(),ProjectDictionary.SL6_Short.ToString(),
                ProjectDictionary.SL6CnL_Short.ToString(),ProjectDictionary.SL6CnW_Short.ToString(),
                ProjectDictionary.SL6NpL_Short.ToString(),ProjectDictionary.SL6NpW_Short.ToString(),
                ProjectDictionary.SL7_Short.ToString(),ProjectDictionary.SL7CnL_Short.ToString(),
                ProjectDictionary.SL7CnW_Short.ToString(),ProjectDictionary.SL7NpL_Short.ToString(),
                ProjectDictionary.SL7NpW_Short.ToString(),ProjectDictionary.SL8_Short.ToString(),
                ProjectDictionary.SL8CnL_Short.ToString(),ProjectDictionary.SL8CnW_Short.ToString(),
                ProjectDictionary.SL8NpL_Short.ToString(),ProjectDictionary.SL8NpW_Short.ToString(),
                ProjectDictionary.SL9_Short.ToString(),ProjectDictionary.SL9CnL_Short.ToString(),
                ProjectDictionary.SL9CnW_Short.ToString(),ProjectDictionary.SL9NpL_Short.ToString(),
                ProjectDictionary.SL9NpW_Short.ToString(),ProjectDictionary.SL10_Short.ToString(),
                ProjectDictionary.SL10CnL_Short.ToString(),ProjectDictionary.SL10CnW_Short.ToString(),
                ProjectDictionary.SL10NpL_Short.ToString(),ProjectDictionary.SL10NpW_Short.ToString(),
                ProjectDictionary.SL11_Short.ToString(),ProjectDictionary.SL11CnL_Short.ToString(),
                ProjectDictionary.SL11CnW_Short.ToString(),ProjectDictionary.SL11NpL_Short.ToString(),
                ProjectDictionary.SL11NpW_Short.ToString(),ProjectDictionary.SL12_Short.ToString(),
                ProjectDictionary.SL12CnL_Short.ToString(),ProjectDictionary.SL12CnW_Short.ToString(),
                ProjectDictionary.SL12NpL_Short.ToString(),ProjectDictionary.SL12NpW_Short.ToString(),
                ProjectDictionary.SL13_Short.ToString(),ProjectDictionary.SL13CnL_Short.ToString(),
                ProjectDictionary.SL13CnW_Short.ToString(),ProjectDictionary.SL13NpL_Short.ToString(),
                ProjectDictionary.SL13NpW_Short.ToString(),ProjectDictionary.SL14_Short.ToString(),
                ProjectDictionary.SL14CnL_Short.ToString(),ProjectDictionary.SL14CnW_Short.ToString(),
                ProjectDictionary.SL14NpL_Short.ToString(),ProjectDictionary.SL14NpW_Short.ToString(),
                ProjectDictionary.SL15_Short.ToString(),ProjectDictionary.SL15CnL_Short.ToString(),
                ProjectDictionary.SL15CnW_Short.ToString(),ProjectDictionary.SL15NpL_Short.ToString(),
                ProjectDictionary.SL15NpW_Short.ToString(),ProjectDictionary.SL16CnL_Short.ToString(),
                ProjectDictionary.SL16CnW_Short.ToString(),ProjectDictionary.SL16NpL_Short.ToString(),
                ProjectDictionary.SL16NpW_Short.ToString(),ProjectDictionary.SL17_Short.ToString(),
                ProjectDictionary.SL17CnL_Short.ToString(),ProjectDictionary.SL17CnW_Short.ToString(),
                ProjectDictionary.SL17NpL_Short.ToString(),ProjectDictionary.SL17NpW_Short.ToString(),
                ProjectDictionary.SL18CnL_Short.ToString(),ProjectDictionary.SL18CnW_Short.ToString(),
                ProjectDictionary.SL18NpL_Short.ToString(),ProjectDictionary.SL18NpW_Short.ToString(),
                ProjectDictionary.SL19_Short.ToString(),ProjectDictionary.SL19CnL_Short.ToString(),
                ProjectDictionary.SL19CnW_Short.ToString(),ProjectDictionary.SL19NpL_Short.ToString(),
                ProjectDictionary.SL19NpW_Short.ToString(),ProjectDictionary.SL20CnL_Short.ToString(),
                ProjectDictionary.SL20CnW_Short.ToString(),ProjectDictionary.SL20NpL_Short.ToString(),
                ProjectDictionary.SL20NpW_Short.ToString(),ProjectDictionary.SLF_Short.ToString(),
                ProjectDictionary.SLFCnL_Short.ToString(),ProjectDictionary.SLFCnW_Short.ToString(),
                ProjectDictionary.SLFNpL_Short.ToString(),ProjectDictionary.SLFNpW_Short.ToString(),
                ProjectDictionary.SLL_Short.ToString(),ProjectDictionary.SMB_Short.ToString(),
                ProjectDictionary.SPCup_Short.ToString(),ProjectDictionary.SPcUpNpGp_Short.ToString(),
                ProjectDictionary.SPCup2_Short.ToString(),ProjectDictionary.StLu_Short.ToString(),
                ProjectDictionary.StLud_Short.ToString(),ProjectDictionary.StLu2nv_Short.ToString(),
                ProjectDictionary.StLu2_Short.ToString(),ProjectDictionary.StLu2d_Short.ToString(),
                ProjectDictionary.StLu2s_Short.ToString(),ProjectDictionary.StLu2nvd_Short.ToString(),
                ProjectDictionary.StLu2nvs_Short.ToString(),ProjectDictionary.StLu3nv_Short.ToString(),
                ProjectDictionary.StLu3_Short.ToString(),ProjectDictionary.StLu3d_Short.ToString(),
                ProjectDictionary.StLu3s_Short.ToString(),ProjectDictionary.StLu3nvd_Short.ToString(),
                ProjectDictionary.StLu3nvs_Short.ToString(),ProjectDictionary.StLup_Short.ToString(),
                ProjectDictionary.StLu2p_Short.ToString(),ProjectDictionary.StLu3p_Short.ToString(),
                ProjectDictionary.ΣΣPrOcc_Short.ToString(),ProjectDictionary.VarX_Short.ToString(),
                ProjectDictionary.VarXBar_Short.ToString(),ProjectDictionary.VarXPr_Short.ToString(),
                ProjectDictionary.VarXPr4_Short.ToString(),ProjectDictionary.VarXPr5_Short.ToString(),
                ProjectDictionary.VrXPr6_Short.ToString(),ProjectDictionary.WCx_L_Short.ToString(),
                ProjectDictionary.WCx_S_Short.ToString(),"OTLPct",ProjectDictionary.YsTdy_Short.ToString(),"YTLHPct",
                ProjectDictionary.YYOTLR_Short.ToString(),ProjectDictionary.YYOTLRN_Short.ToString(),
                ProjectDictionary.ZZTdBF_Short.ToString(),ProjectDictionary.ZZYsBF_Short.ToString(),
                ProjectDictionary.ZZYsVl_Short.ToString(),ProjectDictionary.Σ6RgPr_Short.ToString(),
                ProjectDictionary.Σ6ChX_Short.ToString(),ProjectDictionary.Σ6Cnt_Short.ToString(),
                ProjectDictionary.Σ6Tot_Short.ToString(),ProjectDictionary.ΣΣNx_Short.ToString(),
                ProjectDictionary.ΣΣNxInsd_Short.ToString(),ProjectDictionary.ΣΣNx7DR_Short.ToString(),
                ProjectDictionary.ΣΣNx7DU_Short.ToString(),ProjectDictionary.ΣΣNx7GN_Short.ToString(),
                ProjectDictionary.ΣΣNx7RD_Short.ToString(),"Σ7RgPr","Σ7ChX", "Σ7Cnt","Σ7Tot","ΣΣpr4",
                "ΣΣX4Prs","ΣX4_4Cnt","ΣX4_4Tot", "ΣΣpr5","ΣΣX5Prs","ΣX5_4Cnt","ΣX5_4Tot", "StLuvnp"
            };
        }
        #endregion

        #region [ Methods ] >>

        /// <summary>
        /// Returns true when the column should show only a count; a name in the fixed list returns
        /// true without asking FreeColumnsService, a free column returns true only when its info
        /// says it is not numeric, and any other name returns false, for example a free numeric
        /// column or an ordinary column that is not listed.
        /// </summary>
        public bool IsColumnOnlyWithCountSummary(string colName)
        {
            // The fixed list is checked first, so a listed name is count-only even if
            // FreeColumnsService also knows it as a numeric free column.
            if (_onlyWithCountSummary.Contains(colName))
            {
                return true;
            }
            // Only names the free-column service recognizes go on to the info lookup, so
            // GetFreeColumnInfo is reached only for names IsFreeColumn accepted.
            if (FreeColumnsService.Instance.IsFreeColumn(colName))
            {
                // The result is inverted: IsNumeric true gives false (full summaries allowed),
                // IsNumeric false gives true (count only).
                return !FreeColumnsService.Instance.GetFreeColumnInfo(colName).IsNumeric;
            }
            return false;
        }

        #region [ CommonMethods ] >>

        /// <summary>
        /// Static, so it needs no instance and works on any CustomGrid; the grid itself is not
        /// null-checked, so a null grid fails on the first property read. In row mode it needs at
        /// least two selected rows, while in cell mode one selected cell is enough: one selected
        /// row gives false, one selected cell gives true, and three rows or three cells both give
        /// true.
        /// </summary>
        public static bool HasManySelectedRowsOrCells(CustomGrid customGrid)
        {
            // RowMode picks which selection collection is looked at; the other collection is
            // ignored even if it holds items.
            if (customGrid.RowMode)
            {
                if (customGrid.SelectedRows != null)
                {
                    // Strictly greater than one: a single selected row is not treated as many.
                    return customGrid.SelectedRows.Count > 1;
                }
            }
            else
            {
                if (customGrid.SelectedCells != null)
                {
                    // At least one, unlike the row branch, so a single selected cell already
                    // returns true.
                    return customGrid.SelectedCells.Count >= 1;
                }
            }
            // Reached when the collection for the current mode is null, so a grid with no
            // selection collection is treated as having no multiple selection.
            return false;
        }

        #endregion

        #endregion
    }
}
