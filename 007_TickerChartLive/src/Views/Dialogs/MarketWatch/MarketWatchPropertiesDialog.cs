/*
 * Declares the controls and state of the market watch settings dialog; its layout, handlers and
 * panel creation live in the other partial part. Setting LstSettings, BtnOK or BtnCancel moves the
 * matching event handler from the old control to the new one, so selecting a settings item or
 * clicking a button reaches the dialog's handlers. The shared clsMarketWatchProperties object is
 * handed to each settings panel when that panel is first created. The panel fields stay null until
 * then, so code that walks them checks each for null.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using FenvoVo.CustomControls;
using EvteRio.Windows.iGridLib;
using Common;
using Microsoft.VisualBasic.CompilerServices;
using Common.ServerLogger;


using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using ObtaRia;
using TickerChartLive_Properties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;
using TickerChartLive.Views.Controls.MarketWatch;
using TickerChartLive.Services.AuthorizedFeatures;

#pragma warning disable 169,108


namespace TickerChartLive.Views.Dialogs.MarketWatch
{
    public partial class MarketWatchPropertiesDialog 
    {
        // Names of the settings items that a caller can open the dialog on (see CurrentTab).
        public const string MarketWatchColumnsSummaryTabTitle = "ColumnsSummaryGroup";
        /// <summary>
        /// Each value must equal the Name given to a list item when the settings list is filled,
        /// because CurrentTab looks the value up by name and does nothing when no item matches.
        /// </summary>
        public const string MarketWatchLogTabTitle = "MarketWatchFilterLog";
        public const string MarketWatchEditColumnsTabTitle = "EditSelectedColumns";
        public const string MarketWatchColumnsColorTabTitle = "ColumnsColorSetting";

        private CustomListBox withEventsField_LstSettings;
        internal CustomListBox LstSettings
        {
            get { return withEventsField_LstSettings; }
            set
            {
                // Unhooking before replacing keeps a discarded list from still calling
                // LstSettings_CurCellChanged, and hooking only a non-null value lets the property
                // be cleared without error.
                if (withEventsField_LstSettings != null)
                {
                    withEventsField_LstSettings.ItemSelected -= LstSettings_CurCellChanged;
                }

                withEventsField_LstSettings = value;
                if (withEventsField_LstSettings != null)
                {
                    withEventsField_LstSettings.ItemSelected += LstSettings_CurCellChanged;
                }
            }
        }
        private CustomGroupBox withEventsField_grpSettings;
        internal CustomGroupBox grpSettings
        {
            get { return withEventsField_grpSettings; }
            set
            {
                // No handler is attached here; the settings panels are added as child controls of
                // this group box and take its size.
                withEventsField_grpSettings = value;
            }
        }
        private FenvoVo.CustomControls.CustomButton.CustomButton withEventsField_BtnCancel;
        internal FenvoVo.CustomControls.CustomButton.CustomButton BtnCancel
        {
            get { return withEventsField_BtnCancel; }
            set
            {
                if (withEventsField_BtnCancel != null)
                {
                    withEventsField_BtnCancel.Click -= BtnCancel_Click;
                }

                withEventsField_BtnCancel = value;
                if (withEventsField_BtnCancel != null)
                {
                    withEventsField_BtnCancel.Click += BtnCancel_Click;
                }
            }
        }
        private FenvoVo.CustomControls.CustomButton.CustomButton withEventsField_BtnOK;
        internal FenvoVo.CustomControls.CustomButton.CustomButton BtnOK
        {
            get { return withEventsField_BtnOK; }
            set
            {
                if (withEventsField_BtnOK != null)
                {
                    withEventsField_BtnOK.Click -= BtnOK_Click;
                }

                withEventsField_BtnOK = value;
                if (withEventsField_BtnOK != null)
                {
                    withEventsField_BtnOK.Click += BtnOK_Click;
                }
            }
        }
        private FenvoVo.CustomControls.ComboBox.CustomComboBox withEventsField_CmboApplyPropertiesTo;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox CmboApplyPropertiesTo
        {
            get { return withEventsField_CmboApplyPropertiesTo; }
            set
            {
                // The combo box's selection event is wired where the control is built, not in this
                // setter, so assigning another instance here attaches no handler.
                withEventsField_CmboApplyPropertiesTo = value;
            }
        }

        // ' Private Fields
        private ApplyPropertiesTo _applyProperties;
        /// <summary>
        /// This object is replaced by a fresh default instance when the user confirms the new-watch
        /// default option, after which the dialog closes with OK.
        /// </summary>
        private clsMarketWatchProperties _properties;
        /// <summary>
        /// Each panel field is filled on first use by its Get method and reused afterwards.
        /// Switching items first asks every existing panel to write its edits back into _properties
        /// before all panels are reloaded.
        /// </summary>
        private MarketWatchGridAdvanceFormatControl _advancedSettingPanel;
        private MarketWatchColumnsColorControl _columnsColorSettingPanel;
        private MarketWatchEditSelectedColumnsControl _editSelectedColumns;
        private MarketWatchFilterLogControl _filterLogPanel;


        private ColumnsSummaryPropertiesControl _columnsSummaryPropertiesControl;
    }
}
