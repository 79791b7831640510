/*
 * Builds a fixed-size modal dialog for editing one liquidity properties object, with a category
 * list on the left and a parameters group box on the right. Choosing a category runs GetProperties
 * on each editor control that already exists, then creates any missing editor lazily, binds all
 * three and shows only the chosen one. The apply combo box records whether the result covers the
 * current tab or all tabs, or replaces the object with defaults and closes at once. After
 * ShowDialog returns, the caller reads ApplyProperties and Properties. Callers can preselect a
 * category and a columns-summary cell through the write-only setters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.InstantLiquidity;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.InstantLiquidity;
using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dailogs.InstantLiquidity {

/// <summary>
/// Callers check DialogResult, then read ApplyProperties to choose the scope and Properties to get
/// the object to apply.
/// </summary>
public class InstantLiquidityPropertiesDialog : CustomDialogBox {

		///<summary>
		///Required designer variable.
		///</summary>
private Container components;

		///<remarks>Parameters</remarks>
private ApplyPropertiesTo _applyProperties;

/// <summary>
/// The object every editor control is bound to when it is created. It is replaced with a fresh
/// default object when the user confirms a restore, so Properties can return a different instance
/// from the one passed in.
/// </summary>
private clsInstantLiquidityProperties _properties;

/// <summary>
/// Column info for the columns currently visible for this liquidity type, computed once in the
/// constructor and shared with the columns summary editor.
/// </summary>
private AvailableColumnInfo[] _availableColumns;

		///<remarks>Controls</remarks>
private CustomListBox lstCategories;
private CustomGroupBox grpParameters;
private CustomComboBox cboApplyPropertiesTo;
private CustomButton btnOK;
private CustomButton btnCancel;

		///<remarks>Tabs</remarks>
private InstantLiquidityColumnsColorControl _instantLiquidityColumnsColorControl;
private InstantLiquidityGridAdvanceFormatControl _instantLiquidityGridAdvanceFormatControl;
private ColumnsSummaryPropertiesControl _columnsSummaryPropertiesControl;

		#region Designer/Dispose

		///<summary>
		///Clean up any resources being used.
		///</summary>
protected override void Dispose(bool disposing)
      {
          if (disposing && components != null)
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

		///<summary>
		///Required method for Designer support - do not modify
		///the contents of this method with the code editor.
		///</summary>
private void InitializeComponent() {
	this.SuspendLayout();
	// 
	// InstantLiquidityPropertiesDialog
	// 
	this.AutoScaleDimensions = new global::System.Drawing.SizeF(6.0f, 13.0f);
	this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
	this.ClientSize = new global::System.Drawing.Size(710, 620);
	this.MaximizeBox = false;
	this.MaximumSize = new global::System.Drawing.Size(1920, 1040);
	this.MinimizeBox = false;
	this.Name = "InstantLiquidityPropertiesDialog";
	this.ShowIcon = false;
	this.Text = "Instant Liquidity Dialog";
	this.ResumeLayout(false);
	this.PerformLayout();
}

		#endregion

		///<summary>
		///Constructor
		///</summary>
		///<param name="properties">Properties</param>
		///<remarks>Creation</remarks>
public  InstantLiquidityPropertiesDialog(clsInstantLiquidityProperties properties) {
    // InitializeComponent sets only form-level size and text, and InitDesigner creates the child
    // controls. Both must run before anything touches lstCategories, cboApplyPropertiesTo or the
    // buttons.
    InitializeComponent();
    InitDesigner();
				
    // Set Dialog Properties
    IsResizable = false;
    ShowMaxButton = false;
    ShowMinButton = false;
    StartPosition = FormStartPosition.CenterParent;
				
    // _properties and _availableColumns must be assigned before SetControlsProperties selects the
    // first category, because the editor controls are built from both fields.
    _properties = properties;
				
    // Retrieve the Available Columns for the Requested List
    _availableColumns = AvailableColumnsService.Instance.GetColumnsInfo(InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(_properties.InstantLiquidityType));

    // Set intial Value of the Apply Combobox
    ApplyProperties = ApplyPropertiesTo.CurrentTab;
				
    SetControlsDirection();
				
    SetControlsText();
				
    // Fills the category list and the apply combo box and selects the first entry of each.
    SetControlsProperties();
				
    // Runs last so mirroring acts on controls that already hold their final positions and
    // contents.
    UpdateLayout();
}

private void InitDesigner() {
	// create controls that are being used by new form layout
	this.lstCategories = new CustomListBox();
	// Wired before any items are added, so selecting the first category later in
	// SetControlsProperties goes through this handler.
	this.lstCategories.ItemSelected += new CustomListBox.ItemActionEventHandler(this.LstSettings_CurCellChanged);
			
    this.grpParameters = new CustomGroupBox();
    // The button Click handlers are attached here, before the buttons are positioned or given
    // text.
    this.cboApplyPropertiesTo = new CustomComboBox(null);
    this.btnOK = new CustomButton();
    this.btnOK.Click += new EventHandler(this.BtnOK_Click);
    this.btnCancel = new CustomButton();
    this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);	
	
	this.SuspendLayout();
	// 
	// lstCategories
	// 
	this.lstCategories.BackColor = Main.CurrentTheme.ListBox_BackColor;
	this.lstCategories.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
	this.lstCategories.ItemWidth = 0;
	// The list and the group box share the top edge y = 39 and the height 530. The group box
	// starts at x = 191, which is the list's x = 10 plus its width 175 plus a 6-pixel gap.
	this.lstCategories.Location = new global::System.Drawing.Point(10, 39);
	this.lstCategories.MultiSelect = false;
	this.lstCategories.Name = "lstCategories";
	this.lstCategories.Padding = new global::System.Windows.Forms.Padding(4);
	this.lstCategories.SelectedIndex = -1;
	this.lstCategories.SelectedItem = null;
	this.lstCategories.ShowTick = false;
	this.lstCategories.ShowVerticalScroll = true;
	this.lstCategories.Size = new global::System.Drawing.Size(175, 530);
	this.lstCategories.TickDisplayMode = TickDisplayMode.MouseHover;
	this.lstCategories.TickImage = null;
	this.lstCategories.NonResizableFont = true;
	// 
	// grpParameters
	// 
	this.grpParameters.BackColor = global::System.Drawing.Color.Transparent;
	this.grpParameters.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
	this.grpParameters.Location = new global::System.Drawing.Point(191, 39);
	this.grpParameters.Margin = new global::System.Windows.Forms.Padding(0);
	this.grpParameters.Name = "grpParameters";
	this.grpParameters.Padding = new global::System.Windows.Forms.Padding(0);
	// Each editor control copies this size when it is created, so changing it resizes every page.
	this.grpParameters.Size = new global::System.Drawing.Size(511, 530);
	this.grpParameters.TabStop = false;
	this.grpParameters.Text = "Parameters";
	// 
	// cboApplyPropertiesTo
	// 
	this.cboApplyPropertiesTo.BackColor = global::System.Drawing.Color.Transparent;
	// The bottom row sits at y = 584–585, below the 39 + 530 = 569 bottom edge of the list and the
	// group box.
	this.cboApplyPropertiesTo.Location = new global::System.Drawing.Point(10, 584);
	this.cboApplyPropertiesTo.Name = "cboApplyPropertiesTo";
	this.cboApplyPropertiesTo.SelectedIndex = -1;
	this.cboApplyPropertiesTo.SelectedItem = null;
	this.cboApplyPropertiesTo.Size = new global::System.Drawing.Size(288, 24);
	this.cboApplyPropertiesTo.NonResizableFont = true;
	this.cboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);

	this.btnOK.Location = new global::System.Drawing.Point(546, 585);
	this.btnOK.Name = "btnOK";
	this.btnOK.Size = new global::System.Drawing.Size(75, 22);
	this.btnOK.NonResizableFont = true;

	this.btnCancel.Location = new global::System.Drawing.Point(627, 585);
	this.btnCancel.Name = "btnCancel";
	this.btnCancel.Size = new global::System.Drawing.Size(75, 22);
	this.btnCancel.NonResizableFont = true;
	
	this.Controls.Add(this.grpParameters);
	this.Controls.Add(this.lstCategories);
	this.Controls.Add(this.cboApplyPropertiesTo);
	this.Controls.Add(this.btnOK);
	this.Controls.Add(this.btnCancel);
	
	this.ResumeLayout(false);
	this.PerformLayout();
}

private void SetControlsDirection() {
    // Right-to-left layout is applied only when the Arabic flag is set. Otherwise the form keeps
    // its default direction.
    if (!GlobalFlags.IsArabic)
        return;

    this.RightToLeft = RightToLeft.Yes;
}

private void SetControlsText() {
    // Each visible string passes through the translation helper with its own TextFormIndex, and
    // the English literal is the text passed in.
    this.TitleText = TcTextTranslation.ArabizingFormText("Instant Liquidity Properties", TextFormIndex.InstantLiquidityProperties);
				
    btnOK.Text = TcTextTranslation.ArabizingFormText("OK", TextFormIndex.OKButton);
    btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", TextFormIndex.CancelButton);
}

private void SetControlsProperties() {
    lstCategories.Width = lstCategories.Width;
    // Columns Color
    AddItemToList("InstantLiquidityColumnsColorTab", TcTextTranslation.ArabizingFormText("Columns Color", TextFormIndex.InstantLiquidityColumnsColor), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);	
    // Grid Format
    AddItemToList("InstantLiquidityGridAdvanceFormatTab", TcTextTranslation.ArabizingFormText("Grid Format", TextFormIndex.InstantLiquidityGridFormat), Main.CurrentTheme.MarketWatch_Properties_Image_GridFormat);
    // Columns Summary
    AddItemToList("ColumnsSummaryPropertiesTab", TcTextTranslation.ArabizingFormText("Columns Summary", TextFormIndex.Text), Main.CurrentTheme.Columns_Summary_Icon);
				
	// Selecting index 0 makes the columns color page the initial one. The keys passed to
	// AddItemToList must stay identical to the strings compared in LstSettings_CurCellChanged and
	// used by the CurrentTab setter.
	lstCategories.SelectedIndex = 0;
				
    // The order of the items matters: the selection handler maps index 0 to CurrentTab and index 1
    // to AllTabs, and treats any other index as a restore. Reordering these lines changes what
    // each choice does.
    cboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentTab), TcTextTranslation.ArabizingFormText("For Current Tab Only", TextFormIndex.ApplyForCurrentTabOnly)));
   cboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllTabs), TcTextTranslation.ArabizingFormText("For All Tabs", TextFormIndex.ApplyForAllTabs)));
   cboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.DefaultProperties), TcTextTranslation.ArabizingFormText("Restore Properties to Default", TextFormIndex.RestorePropertiestoDefault)));
				
				
    cboApplyPropertiesTo.SelectedIndex = 0;
}

private void UpdateLayout() {
    // Mirroring is applied only in Arabic mode and covers the five child controls created in
    // InitDesigner.
    if (!GlobalFlags.IsArabic)
        return;

    ControlMirroringUtils.MirrorControls(new Control[] {
        lstCategories,
        grpParameters,
        cboApplyPropertiesTo,
        btnOK,
        btnCancel
    }, false, false);
}

/// <summary>
/// The settingKey becomes the item's Name, which is the identifier looked up by the tab switch and
/// by the CurrentTab setter. settingName is only the displayed text.
/// </summary>
private void AddItemToList(string settingKey, string settingName, Image img) {
    CustomListBoxItem item = new CustomListBoxItem();
    item.Name = settingKey;
    item.Text = settingName;
    item.Image = img;
    this.lstCategories.Items.Add(item);
}

#region Custom Methods

/// <summary>
/// Runs GetProperties on every editor that already exists, then makes sure all three editors exist,
/// are bound and are hidden, and finally shows the selected one. On the first selection all three
/// fields are null, so nothing is collected and all three editors are created.
/// </summary>
private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e) {
    string selectedTab = e.Item.Name;
    grpParameters.Padding = new Padding(0);
    grpParameters.Margin = new Padding(0);

    if (_instantLiquidityColumnsColorControl != null) {
        _instantLiquidityColumnsColorControl.GetProperties();
    }
    if (_instantLiquidityGridAdvanceFormatControl != null) {
        _instantLiquidityGridAdvanceFormatControl.GetProperties();
    }
    if (_columnsSummaryPropertiesControl != null) {
        _columnsSummaryPropertiesControl.GetProperties();
    }
				
    // From here on, all three editors exist whichever category was picked, so the null checks
    // above only skip on the first selection.
    _instantLiquidityColumnsColorControl = this.getInstantLiquidityColumnsColorControl();
    grpParameters.Controls.Add(_instantLiquidityColumnsColorControl);
    _instantLiquidityColumnsColorControl.SetProperties();
    _instantLiquidityColumnsColorControl.Visible = false;

    _instantLiquidityGridAdvanceFormatControl = this.getInstantLiquidityGridAdvanceFormatControl();
    grpParameters.Controls.Add(_instantLiquidityGridAdvanceFormatControl);
    _instantLiquidityGridAdvanceFormatControl.SetProperties(_properties);
    _instantLiquidityGridAdvanceFormatControl.Visible = false;
				
    _columnsSummaryPropertiesControl = this.getColumnsSummaryPropertiesControl();
    grpParameters.Controls.Add(_columnsSummaryPropertiesControl);
    _columnsSummaryPropertiesControl.SetProperties(_availableColumns);
    // A selected item whose Name matches none of the three keys below leaves every editor hidden.
    _columnsSummaryPropertiesControl.Visible = false;
				
    // Display Requested Control
    if (selectedTab == "InstantLiquidityColumnsColorTab") {
        _instantLiquidityColumnsColorControl.Visible = true;
        // SetProperties runs a second time on the visible editor, after it has been made visible.
        _instantLiquidityColumnsColorControl.SetProperties();
    } else if (selectedTab == "InstantLiquidityGridAdvanceFormatTab") {
        _instantLiquidityGridAdvanceFormatControl.Visible = true;
        _instantLiquidityGridAdvanceFormatControl.SetProperties(_properties);
    } else if (selectedTab == "ColumnsSummaryPropertiesTab") {
        _columnsSummaryPropertiesControl.Visible = true;
        _columnsSummaryPropertiesControl.SetProperties(_availableColumns);
    }
}

private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e) {
    // Index 0 and index 1 only record the scope. Any other index starts the restore-to-default
    // flow.
    if (cboApplyPropertiesTo.SelectedIndex == 0) {
        // Apply Only on the Current Tab
        this.ApplyProperties = ApplyPropertiesTo.CurrentTab;
    } else if (cboApplyPropertiesTo.SelectedIndex == 1) {
        // Apply on All Tabs
        this.ApplyProperties = ApplyPropertiesTo.AllTabs;
    } else {
        // Restore Properties to Default Values
        RestorePropertiestoDefaultDialog restorePropertiestoDefaultDialog = new RestorePropertiestoDefaultDialog();
        // On cancel, the combo box goes back to index 0 without raising this event again, so the
        // handler is not re-entered. ApplyProperties is therefore reset by hand.
        if (restorePropertiestoDefaultDialog.ShowDialog() != DialogResult.OK) {
            this.ApplyProperties = ApplyPropertiesTo.CurrentTab;
            cboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
            cboApplyPropertiesTo.Refresh();
            return;
        }
								
        // The default object is chosen by exact runtime type. Only an object whose type is exactly
        // clsHistoricalLiquidityProperties gets a historical default, and every other type gets a
        // plain clsInstantLiquidityProperties.
        clsInstantLiquidityProperties properties = new clsInstantLiquidityProperties();
        // Check what type the _properties (object) not the property gived for this window is in order to getthe default value
        if (_properties.GetType() == typeof(clsHistoricalLiquidityProperties)) {
            properties = new clsHistoricalLiquidityProperties();
        }
        _properties = properties;
        // The scope for the restore comes from the confirmation dialog, not from this combo box.
        this.ApplyProperties = restorePropertiestoDefaultDialog.ApplyProperties;
        // This path closes the dialog with OK but skips the GetProperties calls in BtnOK_Click, so
        // the caller receives only the new default object.
        DialogResult = DialogResult.OK;
        Close();
    }
}

#endregion

#region Lazy Load

/// <summary>
/// Returns the cached control if there is one. Otherwise it creates the control bound to whatever
/// _properties holds at that moment and places it at the group box origin with the group box size,
/// so it fills the page.
/// </summary>
private InstantLiquidityColumnsColorControl getInstantLiquidityColumnsColorControl() {
    if (_instantLiquidityColumnsColorControl != null)
        return _instantLiquidityColumnsColorControl;

    _instantLiquidityColumnsColorControl = new InstantLiquidityColumnsColorControl(_properties);
    _instantLiquidityColumnsColorControl.Padding = new Padding(0);
    _instantLiquidityColumnsColorControl.Margin = new Padding(0);
    _instantLiquidityColumnsColorControl.Location = new Point(0, 0);
    _instantLiquidityColumnsColorControl.Size = grpParameters.Size;
    _instantLiquidityColumnsColorControl.BackColor = Color.Transparent;

    return _instantLiquidityColumnsColorControl;
}

private InstantLiquidityGridAdvanceFormatControl getInstantLiquidityGridAdvanceFormatControl() {
    if (_instantLiquidityGridAdvanceFormatControl != null) {
        return _instantLiquidityGridAdvanceFormatControl;
    }
    _instantLiquidityGridAdvanceFormatControl = new InstantLiquidityGridAdvanceFormatControl(_properties);
    _instantLiquidityGridAdvanceFormatControl.Padding = new Padding(0);
    _instantLiquidityGridAdvanceFormatControl.Margin = new Padding(0);
    _instantLiquidityGridAdvanceFormatControl.Location = new Point(0, 0);
    _instantLiquidityGridAdvanceFormatControl.Size = grpParameters.Size;
    _instantLiquidityGridAdvanceFormatControl.BackColor = Color.Transparent;
				
    return _instantLiquidityGridAdvanceFormatControl;
}

private ColumnsSummaryPropertiesControl getColumnsSummaryPropertiesControl() {
    if (_columnsSummaryPropertiesControl != null) {
        return _columnsSummaryPropertiesControl;
    }
    // The summary editor receives only the ColumnsSummaryProperties part of the object, together
    // with the shared column list.
    _columnsSummaryPropertiesControl = new ColumnsSummaryPropertiesControl(_properties.ColumnsSummaryProperties, _availableColumns);
    _columnsSummaryPropertiesControl.Padding = new Padding(0);
    _columnsSummaryPropertiesControl.Margin = new Padding(0);
    _columnsSummaryPropertiesControl.Location = new Point(0, 0);
    _columnsSummaryPropertiesControl.Size = grpParameters.Size;
    _columnsSummaryPropertiesControl.BackColor = Color.Transparent;
				
    return _columnsSummaryPropertiesControl;
}

#endregion

public ApplyPropertiesTo ApplyProperties {
    get {
        return _applyProperties;
    }
    set {
        _applyProperties = value;
    }
}

public clsInstantLiquidityProperties Properties {
    get {
        return _properties;
    }
}

public string CurrentTab {
    set {
        // A name with no matching item is ignored, and the current selection stays as it is.
        if (lstCategories.Items.ContainsName(value)) {
            // If the current Tab Still Exsits
            lstCategories.SelectedItem = lstCategories.Items[value];
        }
    }
}

public int ColumnsSummaryCurrentRow {
    set {
        // Creates the summary editor if needed, so a caller can set this before the dialog is
        // shown. The lazy getter later reuses that same instance, so the value is kept.
        getColumnsSummaryPropertiesControl().CurrentRow = value;
    }
}

public string ColumnsSummaryCurrentColumn {
    set {
        getColumnsSummaryPropertiesControl().CurrentColumn = value;
    }
}

/// <summary>
/// Editors that were never created are skipped. Setting DialogResult on a modally shown form closes
/// it.
/// </summary>
private void BtnOK_Click(System.Object sender, System.EventArgs e) {
    // End Edit For Current Tabs (Cause Apply to All doesn't View These Tabs) 
    if (_instantLiquidityColumnsColorControl != null) {
        _instantLiquidityColumnsColorControl.GetProperties();
    }
    if (_instantLiquidityGridAdvanceFormatControl != null) {
        _instantLiquidityGridAdvanceFormatControl.GetProperties();
    }
    if (_columnsSummaryPropertiesControl != null) {
        _columnsSummaryPropertiesControl.GetProperties();
    }
    DialogResult = DialogResult.OK;
}

private void BtnCancel_Click(object sender, EventArgs e) {
    // Cancel does not undo the GetProperties calls already made while switching categories.
    DialogResult = DialogResult.Cancel;
}
}

}
