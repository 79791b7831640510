/*
 * Adds an Export To submenu for a grid, with copy-to-clipboard entries and, when
 * showConnectWithExcelItems is true, Excel export entries. Each entry checks its own feature
 * permission when clicked; if the check fails it shows the unauthorized message on the grid's
 * form, and if it passes it calls the matching export method on the grid. Copy and Copy With
 * Headings share FEexportToCopy, and the two Excel entries share FEexportToExcel. The grid is
 * fetched from _contextMenuInfo at click time, not stored.
 */
using Common;
using Common.ServerLogger;
using FenvoVo.Menu.ContextMenu;
using System;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.TextTranslation;
using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.ContextMenu
{
    public class ExportContextMenuItemControl : FlatContextMenuSubItem
    {
        #region Fields

        private IContextMenuInfo _contextMenuInfo;
        /// <summary>
        /// Decides once, at construction, whether the separator and the two Excel entries are
        /// built; when false, the Excel item fields stay null.
        /// </summary>
        private bool _showConnectWithExcelItems;

        /// <summary>
        /// The references returned by AddMenuSubItemWithFeatureType; each handler is bound through
        /// that call, not through these fields.
        /// </summary>
        FlatContextMenuSubItem _exportTo_CopyItem;
        FlatContextMenuSubItem _exportTo_CopyWithHeadingItem;
        FlatContextMenuSubItem _exportTo_ExcelItem;
        FlatContextMenuSubItem _exportTo_ExcelWithHeadingItem;

        #endregion

        #region Constructors

        public ExportContextMenuItemControl(IContextMenuInfo caller, bool showConnectWithExcelItems = true)
        {
            _contextMenuInfo = caller;
            _showConnectWithExcelItems = showConnectWithExcelItems;

            BuildContextMenuSymbol();
        }

        void BuildContextMenuSymbol()
        {
            this.ItemText = TcTextTranslation.ArabizingFormText("Export To", 59);

            // The copy entries come first and have no image; the Excel entries below use the
            // theme's Excel image.
            _exportTo_CopyItem = base.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText("Copy", 32), null,
                                                         null, CustomIGrid_ExportTo_CopyItem, FeatureType.FEexportToCopy);
            _exportTo_CopyWithHeadingItem = base.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText("Copy With Headings", 33), null,
                                                         null, CustomIGrid_ExportTo_CopyWithHeadingItem, FeatureType.FEexportToCopy);

            if (_showConnectWithExcelItems)
            {
                // The separator is added only together with the Excel entries, so a copy-only menu
                // has no trailing divider.
                base.AddSeparator();

                _exportTo_ExcelItem = base.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText("To Excel", 31), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ExportToExcelImage,
                                                             null, CustomIGrid_ExportTo_ExcelItem, FeatureType.FEexportToExcel);
                _exportTo_ExcelWithHeadingItem = base.AddMenuSubItemWithFeatureType(TcTextTranslation.ArabizingFormText("To Excel With Headings", 34), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ExportToExcelImage,
                                                             null, CustomIGrid_ExportTo_ExcelWithHeadingItem, FeatureType.FEexportToExcel);
            }
        }
        #endregion

        #region Export Event Handler

        void CustomIGrid_ExportTo_CopyItem(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason fRes;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FEexportToCopy, out fRes))
            {
                // The message is parented to the form that contains the grid, found with FindForm.
                Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FEexportToCopy, _contextMenuInfo.GetGrid().FindForm(), fRes);
                return;
            }

            // The grid does the export itself; this handler only checks authorization and calls
            // it.
            _contextMenuInfo.GetGrid().DoExportToCopy();
        }

        void CustomIGrid_ExportTo_CopyWithHeadingItem(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason fRes;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FEexportToCopy, out fRes))
            {
                Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FEexportToCopy, _contextMenuInfo.GetGrid().FindForm(), fRes);
                return;
            }

            // Shares the FEexportToCopy check with the plain copy entry, so one permission
            // controls both.
            _contextMenuInfo.GetGrid().DoExportToCopyWithHeaders();
        }

        void CustomIGrid_ExportTo_ExcelItem(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason fRes;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FEexportToExcel, out fRes))
            {
                Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FEexportToExcel, _contextMenuInfo.GetGrid().FindForm(), fRes);
                return;
            }

            // Excel export is checked under its own FEexportToExcel permission, separate from the
            // copy permission.
            _contextMenuInfo.GetGrid().DoExportToExcel();
        }

        void CustomIGrid_ExportTo_ExcelWithHeadingItem(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason fRes;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FEexportToExcel, out fRes))
            {
                Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FEexportToExcel, _contextMenuInfo.GetGrid().FindForm(), fRes);
                return;
            }

            // Shares the FEexportToExcel check with the plain Excel entry, so one permission
            // controls both.
            _contextMenuInfo.GetGrid().DoExportToExcelWithHeaders();
        }

        #endregion
    }
}
