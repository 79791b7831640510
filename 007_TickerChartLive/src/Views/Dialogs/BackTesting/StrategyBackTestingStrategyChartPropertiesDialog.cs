/*
 * Shows a fixed-size modal dialog in which the user chooses how the strategy chart is split into
 * panes. The constructor builds the controls in code, switches to right-to-left and mirrors
 * positions for Arabic, translates the texts, and fills the left list with a single
 * "LayoutProperties" entry. Selecting that entry creates a
 * StrategyBackTestingStrategyChartCustomLayoutControl inside the group box, seeded from the layout
 * passed in. The chosen layout is held in _strategyChartLayoutType, which is refreshed from that
 * editor on each selection change and on OK. It is logged as a user action on OK and read by the
 * caller through LayoutType. The setup steps catch and log their own exceptions instead of letting
 * them reach the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.BackTesting;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class StrategyBackTestingStrategyChartPropertiesDialog : CustomDialogBox
    {
        #region Variables

        /// <summary>
        /// Layout being edited. It starts as the constructor argument and is overwritten from the
        /// editor's GetProperties on each list selection change and on OK; LayoutType exposes it.
        /// </summary>
        private TickerChartLive_Properties.StrategyChartLayoutType _strategyChartLayoutType ;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        internal CustomGroupBox mainContentGroupBox;
        internal CustomListBox generalListBox;
        /// <summary>
        /// Editor for the layout page. EditStrategyBackTestingStrategyChartCustomLayoutControl
        /// creates it once and reuses it afterwards. It stays null until the list first raises
        /// ItemSelected, so every reader checks it for null first.
        /// </summary>
        private StrategyBackTestingStrategyChartCustomLayoutControl _editStrategyBackTestingStrategyChartCustomLayoutControl;
        /// <summary>
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;
        #endregion

        #region Dialog Properties And "Constructor"

        #region Dialog Properties

        /// <summary>
        /// Read-only view of _strategyChartLayoutType. Cancel does not reset it, so it can already
        /// hold a value captured by a selection change; only DialogResult tells an OK apart from a
        /// Cancel.
        /// </summary>
        public TickerChartLive_Properties.StrategyChartLayoutType LayoutType
        {
            get
            {
                return _strategyChartLayoutType;
            }
        }


        #endregion

        #region Dialog "Constructor"

        /// <summary>
        /// Show Back Testing Strategy Chart Properties Dialog .
        /// </summary>
        /// <param name="layoutType"></param>
        public StrategyBackTestingStrategyChartPropertiesDialog(TickerChartLive_Properties.StrategyChartLayoutType layoutType)
        {
            // InitializeComponent runs first because it sets the 710x620 client area that the
            // fixed coordinates in InitDesigner assume. The layout type is stored before
            // setControlsProperties selects the first entry, so an editor built from that
            // selection starts from the passed layout. UpdateLayout runs last because it mirrors
            // the positions InitDesigner set. Any exception is logged and the dialog is left
            // partly built.
            try
            {
                // Build dialog UI instance
                InitializeComponent();

                // Init Designer for tis component
                InitDesigner();

                // Setting dialog to be unResizeble
                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;

                //Init properties for this dialog for itslef
                _strategyChartLayoutType = layoutType;

                //Setting right componets of dialog
                SetControlsDirection();

                //Nodify text of each control in dialog
                SetControlsText();

                // Setting right properties to controls of the dialog
                setControlsProperties();

                //Upade controls after some change
                UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Init

        /// <summary>
        /// This component Design and all its properties  .
        /// </summary>
        private void InitDesigner()
        {
            // Creates the four controls and wires OK, Cancel and the list's ItemSelected handler.
            // Positions are left-to-right: the list at x 10, the content group box from x 191 to
            // 702, and OK and Cancel side by side at y 585. SuspendLayout, then
            // ResumeLayout(false) with PerformLayout, holds the layout pass until all four
            // controls are added.
            try
            {
                // Declaring some controls is this component
                // Buttons
                btnOK = new CustomButton();
                btnOK.Click += btnOK_Click;
                btnCancel = new CustomButton();
                btnCancel.Click += btnCancel_Click;

                //Groupbox
                mainContentGroupBox = new CustomGroupBox();

                //Listbox
                generalListBox = new CustomListBox();
                // ItemSelected is what builds and shows the editor; the handler reads the item's
                // Name, so entries must carry the keys added in setControlsProperties.
                generalListBox.ItemSelected += lstSettings_CurCellChanged;
                //
                // Setting Controls properties
                //
                SuspendLayout();

                //
                // Component buttons
                // 
                btnOK.Location = new System.Drawing.Point(546, 585);
                btnOK.Name = "btnOK";
                btnOK.Size = new System.Drawing.Size(75, 22);
                btnOK.TabIndex = 31;
                btnOK.NonResizableFont = true;
                // 
                btnCancel.Location = new System.Drawing.Point(627, 585);
                btnCancel.Name = "btnCancel";
                btnCancel.Size = new System.Drawing.Size(75, 22);
                btnCancel.TabIndex = 30;
                btnCancel.NonResizableFont = true;
                // 
                // mainContentGroupBox
                // 
                mainContentGroupBox.BackColor = System.Drawing.Color.Transparent;
                mainContentGroupBox.FlatStyle = FlatStyle.Flat;
                mainContentGroupBox.Location = new System.Drawing.Point(191, 39);
                mainContentGroupBox.Margin = new Padding(0);
                mainContentGroupBox.Name = "mainContentGroupBox";
                mainContentGroupBox.Padding = new Padding(0);
                // The page editor is sized to this group box when it is created, so changing this
                // size changes the editor too.
                mainContentGroupBox.Size = new System.Drawing.Size(511, 530);
                mainContentGroupBox.TabIndex = 29;
                mainContentGroupBox.TabStop = false;
                mainContentGroupBox.Text = "mainContentGroupBox";
                // 
                // generalListBox
                //
                generalListBox.BackColor = CurrentTheme.ListBox_BackColor;
                generalListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
                generalListBox.ItemWidth = 0;
                generalListBox.Location = new System.Drawing.Point(10, 39);
                generalListBox.MultiSelect = false;
                generalListBox.Name = "generalListBox";
                generalListBox.Padding = new System.Windows.Forms.Padding(4);
                generalListBox.SelectedIndex = -1;
                generalListBox.SelectedItem = null;
                generalListBox.ShowTick = false;
                generalListBox.ShowVerticalScroll = true;
                generalListBox.Size = new System.Drawing.Size(175, 530);
                generalListBox.TabIndex = 28;
                generalListBox.TickDisplayMode = TickDisplayMode.SelectedOnly;
                generalListBox.TickImage = null;
                generalListBox.NonResizableFont = true;


                // 
                // StrategyBackTestingStrategyChartPropertiesDialog
                // 
                Controls.Add(btnOK);
                Controls.Add(btnCancel);
                Controls.Add(mainContentGroupBox);
                Controls.Add(generalListBox);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Set direction of  control more.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                // Only flips RightToLeft; the control positions are mirrored separately in
                // UpdateLayout.
                if (Common.GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Modify text of controls depend on language.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                // Texts pass through the translation service, so the title and button captions
                // follow the active language.
                TitleText = TcTextTranslation.ArabizingFormText("Auto Trading Online - Layout", 2);
                btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
                btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region General Setting Properties

        /// <summary>
        /// Setting controls properties.
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                // Setting Width
                generalListBox.Width = generalListBox.Width;


                // Layout properties
                AddNewWatchListToAvailableWatchlist(
                    "LayoutProperties", TcTextTranslation.ArabizingFormText("Layout Properties", 1),
                    CurrentTheme.MyScreen_DesignImage);

                // Selected Index 
                generalListBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Update controls depend on arabic form
        /// </summary>

        private void UpdateLayout()
        {
            try
            {
                // Mirrors each control horizontally inside the form: new X = Width - control width
                // - old X. If Width were 710, the list (X 10, width 175) moves to 525 and the
                // group box (X 191, width 511) moves to 8. OK (X 546) moves to 89 and Cancel (X
                // 627) to 8, so the two buttons swap sides. This runs once from the constructor.
                if (Common.GlobalFlags.IsArabic)
                {


                    generalListBox.Location = new System.Drawing.Point(Width - generalListBox.Width - generalListBox.Location.X, generalListBox.Location.Y);



                    mainContentGroupBox.Location = new System.Drawing.Point(Width - mainContentGroupBox.Width - mainContentGroupBox.Location.X, mainContentGroupBox.Location.Y);
                    btnOK.Location = new System.Drawing.Point(Width - btnOK.Width - btnOK.Location.X, btnOK.Location.Y);
                    btnCancel.Location = new System.Drawing.Point(Width - btnCancel.Width - btnCancel.Location.X, btnCancel.Location.Y);
                }
            }

            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Private member

        #region ListBox

        // Load ListBox with settings name
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, System.Drawing.Image img)
        {
            try
            {
                // Builds one list entry. Name is the lookup key used by the selection handler, and
                // Text is the translated caption shown to the user.
                var watchItem = new CustomListBoxItem();

                watchItem.Name = settingKey;

                watchItem.Text = settingName;

                watchItem.Image = img;

                generalListBox.Items.Add(watchItem);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Controls Changed Setting

        // On change of list box item selected read right properties
        private void lstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                // Key of the chosen entry, compared below to decide whether the layout page
                // becomes visible.
                var lstChangesKey = e.Item.Name;


                mainContentGroupBox.Padding = new Padding(0);
                mainContentGroupBox.Margin = new Padding(0);

                // Saves the editor's current choice before the page is refreshed, so an
                // unconfirmed layout survives a selection change.
                if (_editStrategyBackTestingStrategyChartCustomLayoutControl != null)
                {
                    _strategyChartLayoutType = _editStrategyBackTestingStrategyChartCustomLayoutControl.GetProperties();
                }


                // The factory returns the cached editor once one exists, so this call and the next
                // return the same instance. Only the first selection constructs it from
                // LayoutType.
                _editStrategyBackTestingStrategyChartCustomLayoutControl = EditStrategyBackTestingStrategyChartCustomLayoutControl();



                mainContentGroupBox.Controls.Add(EditStrategyBackTestingStrategyChartCustomLayoutControl());
                _editStrategyBackTestingStrategyChartCustomLayoutControl.SetProperties();

                // The editor is hidden first, so any key other than "LayoutProperties" leaves the
                // group box empty. The matching key shows it and calls SetProperties a second
                // time.
                _editStrategyBackTestingStrategyChartCustomLayoutControl.Visible = false;

                if (lstChangesKey == "LayoutProperties")
                {
                    _editStrategyBackTestingStrategyChartCustomLayoutControl.Visible = true;
                    _editStrategyBackTestingStrategyChartCustomLayoutControl.SetProperties();
                }


            }

            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Control of layout setting 
        /// </summary>
        /// <returns></returns>
        private StrategyBackTestingStrategyChartCustomLayoutControl EditStrategyBackTestingStrategyChartCustomLayoutControl()
        {
            // Lazy factory. It returns the cached editor, or builds one from the current
            // LayoutType, anchored at the group box origin, sized to fill it and given a
            // transparent background.
            if (_editStrategyBackTestingStrategyChartCustomLayoutControl != null)
            {
                return _editStrategyBackTestingStrategyChartCustomLayoutControl;
            }
            _editStrategyBackTestingStrategyChartCustomLayoutControl = new StrategyBackTestingStrategyChartCustomLayoutControl(LayoutType);
                                                                              

            _editStrategyBackTestingStrategyChartCustomLayoutControl.Padding = new Padding(0);
            _editStrategyBackTestingStrategyChartCustomLayoutControl.Margin = new Padding(0);
            _editStrategyBackTestingStrategyChartCustomLayoutControl.Location = new System.Drawing.Point(0, 0);
            _editStrategyBackTestingStrategyChartCustomLayoutControl.Size = mainContentGroupBox.Size;
            _editStrategyBackTestingStrategyChartCustomLayoutControl.BackColor = System.Drawing.Color.Transparent;

            return _editStrategyBackTestingStrategyChartCustomLayoutControl;
        }
        #endregion



        #endregion

        #region Buttons Action
        /// <summary>
        /// Action for click button [ok] on dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If the list never raised ItemSelected, no editor exists and the constructor's layout
            // is kept. The layout is read before PropertiesLogging so the log records the
            // confirmed value. Unlike the setup methods, this handler has no try/catch.
            if (_editStrategyBackTestingStrategyChartCustomLayoutControl != null)
            {
                _strategyChartLayoutType = _editStrategyBackTestingStrategyChartCustomLayoutControl.GetProperties();
            }

            PropertiesLogging();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Logging type of Strategy chart layout type.
        /// </summary>
        private void PropertiesLogging()
        {
            // Maps the confirmed layout to its user-action log message, one branch per layout. A
            // value outside these six logs nothing.
            if (LayoutType == TickerChartLive_Properties.StrategyChartLayoutType.Single)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserActions_OM_StrategyChartLayout_ONE, "", "");
            }
            else if (LayoutType == TickerChartLive_Properties.StrategyChartLayoutType.Vertical_2)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserActions_OM_StrategyChartLayout_VerticalTwoPanes, "", "");
            }
            else if (LayoutType == TickerChartLive_Properties.StrategyChartLayoutType.VerticalLeft_1_Right_2)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserActions_OM_StrategyChartLayout_VerticalLeftOneRightTwoPanes, "", "");
            }
            else if (LayoutType == TickerChartLive_Properties.StrategyChartLayoutType.VerticalLeft_2_Right_1)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserActions_OM_StrategyChartLayout_VerticalLeftTwoRightOnePanes, "", "");
            }
            else if (LayoutType == TickerChartLive_Properties.StrategyChartLayoutType.Horizontal_2)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserActions_OM_StrategyChartLayout_HorizontalTwoPanes, "", "");
            }
            else if (LayoutType == TickerChartLive_Properties.StrategyChartLayoutType.HorizontalTop_1_Bottom_2)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserActions_OM_StrategyChartLayout_HorizontalTopOneBottomTwoPanes, "", "");
            }
        }

        /// <summary>
        /// Action for click button [cancel] on dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only sets the result; nothing is read back from the editor.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container; base.Dispose releases the child controls added to
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form-level basics: font-based scaling and a 710x620 client area that the
        /// coordinates in InitDesigner fit into. MaximumSize caps the form size.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "";
            ClientSize = new System.Drawing.Size(710, 620);
            MaximumSize = new System.Drawing.Size(1920, 1040);
        }
        #endregion
        #endregion
    }
}
