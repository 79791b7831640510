/*
 * Shows the user's custom columns in a list and lets them add a new one or import one from a file,
 * and delete, reorder, edit and export them. The embedded NewCustomColumnControl is the editor for
 * the selected column. The constructor builds the controls, then applies translated text, theme
 * images and right-to-left mirroring. Load fills the list from CustomColumnService and selects a
 * column, and Shown may import a file or start the add flow. _formulaID holds the column in the
 * editor, and most actions call Save on it first and stop when Save returns false, so unsaved
 * edits stay in place. A save that creates or changes a column notifies open market watch screens
 * through GenericColumnHandler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Views.Dailogs.NameValidator;
using TickerChartLive.Views.Dialogs.AddingObjectWays;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Views.Controls.CustomColumn;


namespace TickerChartLive.Views.Dialogs.CustomColumn
{
	/// <summary>
	/// Dialog that hosts the column list on the left and the editor control on the right; callers
	/// may set CustomColumnID, AddNewColumn or CustomColumnFileToImport before showing it and read
	/// ColumnInfo afterwards.
	/// </summary>
	public class CustomColumnDialog : FenvoVo.CustomControls.CustomDialogBox
	{
		#region Members

		/// <summary>
		/// Container disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.Container components;

        #region Control declaration

		internal CustomTextButton btnDeleteCustomColumn;
		internal CustomTextButton btnAddCustomColumn;
		internal CustomListBox lstCustomColumn;
		internal CustomTextButton btnMoveDown;
		internal CustomTextButton btnMoveUp;
		internal CustomButton btnExport;
		/// <summary>
		/// Editor whose name box, formula box and conditional-format check box and combo are read
		/// by CanSave in Save and written by Load, FillCtrlCustomColumn and the revert branch of
		/// Save.
		/// </summary>
		internal TickerChartLive.Views.Controls.CustomColumn.NewCustomColumnControl ctrlCustomColumn;
		internal CustomButton btnClose;
		
		/// <summary>
		/// Set by AddNewCustomColumn once the user confirms a name; it decides whether ColumnInfo
		/// returns anything and whether closing logs a new-column action. Deleting a column does
		/// not reset it.
		/// </summary>
		private bool _IsColumnAdded;
		/// <summary>
		/// When true, Shown opens the add flow as soon as the dialog appears.
		/// </summary>
		private bool _addNewColumn;
		/// <summary>
		/// File that Shown imports when the dialog first appears; a null or empty path skips the
		/// import.
		/// </summary>
		private string _customColumnImportExportFilePath;
		/// <summary>
		/// Id of the column currently in the editor, used as the target of every Save; null means
		/// there is nothing to save. It is set by CustomColumnID and FillCtrlCustomColumn and
		/// cleared after a delete.
		/// </summary>
		private string _formulaID;

        #endregion

		#endregion

		#region Dispose

		/// <summary>
		/// base.Dispose runs in the finally block, so the base form's cleanup still happens if
		/// disposing the container throws.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{	
				if(disposing && components != null)
					components.Dispose();
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		#region Windows Form Designer generated code

        /// <summary>
        /// Sets only form-level size, scaling and the Load and Shown handlers; the child controls
        /// are built afterwards by InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomColumnDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(973, 615);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomColumnDialog";
            this.ShowIcon = false;
            this.Text = "Custom Column Dialog";
            this.Load += new System.EventHandler(this.frm_CustomColumn_Load);
            this.Shown += new System.EventHandler(this.frm_CustomColumn_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates every child control and hooks its events first, then sets layout in a second
        /// pass and adds them to the form. Any exception is logged and swallowed, so the
        /// constructor continues with whatever was built.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                #region btnDeleteCustomColumn

                // All controls are created before any property block so that later blocks can
                // refer to any of them.
                btnDeleteCustomColumn = new CustomTextButton();
                btnDeleteCustomColumn.Click += new System.EventHandler(this.btnDeleteCustomColumn_Click);

                #endregion

                #region btnAddCustomColumn

                btnAddCustomColumn = new CustomTextButton();
                btnAddCustomColumn.Click += new System.EventHandler(this.btnAddCustomColumn_Click);

                #endregion

                #region lstCustomColumn

                lstCustomColumn = new CustomListBox();
                lstCustomColumn.Paint += new System.Windows.Forms.PaintEventHandler(this.lstCustomColumn_Paint);
                lstCustomColumn.ItemSelected += new CustomListBox.ItemActionEventHandler(this.lstCustomColumn_ItemSelected);

                #endregion

                #region btnMoveDown

                btnMoveDown = new CustomTextButton();
                btnMoveDown.ButtonMouseDown += new CustomTextButton.ButtonMouseDownEventHandler(this.btnMoveDown_MouseDown);

                #endregion

                #region btnMoveUp

                btnMoveUp = new CustomTextButton();
                btnMoveUp.ButtonMouseDown += new CustomTextButton.ButtonMouseDownEventHandler(this.btnMoveUp_MouseDown);

                #endregion

                #region BtnExport

                btnExport = new CustomButton();
                btnExport.Click += new System.EventHandler(this.BtnExport_Click);

                #endregion

                #region ctrlCustomColumn

                ctrlCustomColumn = new NewCustomColumnControl();

                #endregion

                #region btnClose
                btnClose = new CustomButton();
                btnClose.Click += new System.EventHandler(this.btnClose_Click);

                #endregion

                // Paired with ResumeLayout(false) at the end so the controls are positioned in one
                // layout pass.
                this.SuspendLayout();

                #region Custom Column Dialog

                // 
                // btnDeleteCustomColumn
                // 
                this.btnDeleteCustomColumn.BackColor = System.Drawing.Color.Transparent;
                // Images stay null here and are assigned from the current theme by
                // setControlsProperties after construction.
                this.btnDeleteCustomColumn.ButtonImage = null;
                this.btnDeleteCustomColumn.ButtonImageHover = null;
                // This text is replaced by the translated text in SetControlsText, which runs
                // later in the constructor.
                this.btnDeleteCustomColumn.ButtonText = "customColumn~deleteCustomColumn";
                this.btnDeleteCustomColumn.Location = new System.Drawing.Point(93, 42);
                this.btnDeleteCustomColumn.Name = "btnDeleteCustomColumn";
                this.btnDeleteCustomColumn.Size = new System.Drawing.Size(78, 21);
                this.btnDeleteCustomColumn.TabIndex = 19;
                this.btnDeleteCustomColumn.NonResizableFont = true;
                this.btnDeleteCustomColumn.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
                // 
                // btnAddCustomColumn
                // 
                this.btnAddCustomColumn.BackColor = System.Drawing.Color.Transparent;
                this.btnAddCustomColumn.ButtonImage = null;
                this.btnAddCustomColumn.ButtonImageHover = null;
                this.btnAddCustomColumn.ButtonText = "customColumn~newColumn";
                this.btnAddCustomColumn.Location = new System.Drawing.Point(18, 42);
                this.btnAddCustomColumn.Name = "btnAddCustomColumn";
                this.btnAddCustomColumn.Size = new System.Drawing.Size(70, 21);
                this.btnAddCustomColumn.TabIndex = 18;
                this.btnAddCustomColumn.NonResizableFont = true;
                this.btnAddCustomColumn.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
                // 
                // lstCustomColumn
                // 
                this.lstCustomColumn.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
                this.lstCustomColumn.BorderStyle = BorderStyle.None;
                this.lstCustomColumn.ItemWidth = 0;
                this.lstCustomColumn.Location = new System.Drawing.Point(18, 68);
                this.lstCustomColumn.MultiSelect = false;
                this.lstCustomColumn.Name = "lstCustomColumn";
                this.lstCustomColumn.Padding = new Padding(4);
                // The list starts with no selection; Load picks the item to show.
                this.lstCustomColumn.SelectedIndex = -1;
                this.lstCustomColumn.SelectedItem = null;
                this.lstCustomColumn.ShowTick = false;
                this.lstCustomColumn.ShowVerticalScroll = true;
                this.lstCustomColumn.Size = new System.Drawing.Size(200, 421);
                this.lstCustomColumn.TabIndex = 17;
                this.lstCustomColumn.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
                this.lstCustomColumn.TickImage = null;
                this.lstCustomColumn.NonResizableFont = true;
                this.lstCustomColumn.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right));					
                // 
                // btnMoveUp
                // 
                this.btnMoveUp.ButtonImage = null;
                this.btnMoveUp.ButtonImageHover = null;
                this.btnMoveUp.ButtonText = null;
                this.btnMoveUp.Location = new System.Drawing.Point(38, 498);
                this.btnMoveUp.Name = "btnMoveDown";
                this.btnMoveUp.BackColor = System.Drawing.Color.Transparent;
                this.btnMoveUp.Size = new System.Drawing.Size(60, 19);
                this.btnMoveUp.TabIndex = 3;
                this.btnMoveUp.NonResizableFont = true;
                this.btnMoveUp.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left ));
								// The move buttons start disabled; the list's Paint handler
								// enables them whenever the list holds items.
								this.btnMoveUp.Enabled = false;
                // 
                // btnMoveDown
                // 
                this.btnMoveDown.ButtonImage = null;
                this.btnMoveDown.ButtonImageHover = null;
                this.btnMoveDown.ButtonText = null;
                this.btnMoveDown.Location = new System.Drawing.Point(133, 498);
                this.btnMoveDown.Name = "btnMoveUp";
                this.btnMoveDown.Size = new System.Drawing.Size(70, 19);
                this.btnMoveDown.AutoSize=true;
				this.btnMoveDown.TabIndex = 3;
                this.btnMoveDown.NonResizableFont = true;
                this.btnMoveDown.BackColor = System.Drawing.Color.Transparent;
                this.btnMoveDown.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left ));
				this.btnMoveDown.Enabled = false;

                // 
                // BtnExport
                // 
				this.btnExport.Location = new System.Drawing.Point(18, 530);
                this.btnExport.Size = new System.Drawing.Size(200, 28);
                this.btnExport.NonResizableFont = true;
                this.btnExport.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Watchlist_Export_Button;
                this.btnExport.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
				// Export starts disabled and is enabled by the list's Paint handler or when a new
				// column is added.
				this.btnExport.Enabled = false;

				// 
                // ctrlCustomColumn
                // 
                this.ctrlCustomColumn.Name = "iAGaFckVI";
                // The list runs from x=18 with width 200, ending at 218, so the editor starts 6
                // pixels to its right at 224; its right edge is 224 + 734 = 958.
                this.ctrlCustomColumn.Location = new System.Drawing.Point(224, 40);
                this.ctrlCustomColumn.Size = new System.Drawing.Size(734, 517);
                this.ctrlCustomColumn.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
				
                #endregion
                #region btnClose

                // 883 + 75 = 958, so the close button's right edge lines up with the editor's
                // right edge.
                this.btnClose.Location = new System.Drawing.Point(883, 580);
                this.btnClose.Name = "btnClose";
                this.btnClose.Size = new System.Drawing.Size(75, 22);
                this.btnClose.TabIndex = 21;
                this.btnClose.NonResizableFont = true;
                this.btnClose.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
				
                #endregion

                #region Add Custom Column Dialog Controls

                // Control Array
                this.Controls.Add(this.btnClose);
                // Order of Controls.Add sets the z-order, where the first control added is
                // topmost, and the order in which UpdateLayout visits the controls.
                this.Controls.Add(this.ctrlCustomColumn);
                //Buttons
                this.Controls.Add(this.btnDeleteCustomColumn);
                this.Controls.Add(this.btnAddCustomColumn);
                this.Controls.Add(this.lstCustomColumn);
                this.Controls.Add(this.btnMoveUp);
                this.Controls.Add(this.btnMoveDown);
                this.Controls.Add(this.btnExport);

                #endregion

                this.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                // Layout errors are logged and not rethrown.
                ServerLogger.Instance.LogError(ex);
            }
        }

		#endregion

		/// <summary>
		/// Switches the form to right-to-left only when the Arabic flag is set; nothing here
		/// switches it back.
		/// </summary>
		private void SetControlsDirection()
		{
			try
			{
				if(GlobalFlags.IsArabic)
				{	
					this.RightToLeft=RightToLeft.Yes;
				}
			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
        }

		/// <summary>
		/// Replaces the placeholder texts with translations looked up by key and number through
		/// ArabizingFormText; a failed lookup is logged and the remaining texts are skipped.
		/// </summary>
		private void SetControlsText()
		{
			try
			{
				#region Texts

				this.TitleText = TcTextTranslation.ArabizingFormText("customColumn~customColumnTitle" , 0);
				this.btnAddCustomColumn.ButtonText = TcTextTranslation.ArabizingFormText("customColumn~customColumnTitle", 1);
				this.btnDeleteCustomColumn.ButtonText = TcTextTranslation.ArabizingFormText("customColumn~customColumnTitle", 2);

				this.btnClose.Text = TcTextTranslation.ArabizingFormText("global~close", 8);
				this.btnMoveDown.ButtonText = TcTextTranslation.ArabizingFormText("global~moveDown", 36);
				this.btnMoveUp.ButtonText = TcTextTranslation.ArabizingFormText("global~moveUp", 35);
				this.btnExport.Text = TcTextTranslation.ArabizingFormText("global~export", 48);

				#endregion
			}
			catch(Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Assigns the add, delete, up and down images from the current theme; until this runs the
		/// buttons have no images.
		/// </summary>
		private void setControlsProperties()
		{
			try
			{
				// btnAddCustomColumn
				this.btnAddCustomColumn.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Add;
				this.btnAddCustomColumn.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_AddHighlighted;

				// btnDeleteCustomColumn
				this.btnDeleteCustomColumn.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Delete;
				this.btnDeleteCustomColumn.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_DeleteHighlighted;

				// btnMoveUp
				this.btnMoveUp.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Up;
				this.btnMoveUp.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_UpHighlighted;

				// btnMoveDown
				this.btnMoveDown.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Down;
				this.btnMoveDown.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_DownHighlighted;
			}
			catch (Exception ex)
			{
                ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// In Arabic mode mirrors each control across the form: new X = Width - X - control width.
		/// With a Width of 973, the list at X 18 and width 200 moves to 973 - 18 - 200 = 755. The Y
		/// position is kept. A second call would flip the controls back, so it runs once, from the
		/// constructor.
		/// </summary>
		private void UpdateLayout()
		{
			try
			{
				if(GlobalFlags.IsArabic)
				{
					this.RightToLeft=RightToLeft.Yes;

					foreach(Control objCtrl in this.Controls)
					{
						objCtrl.Location=new Point(this.Width-objCtrl.Location.X-objCtrl.Width,objCtrl.Location.Y);
					}				
				}
			}
			catch (Exception ex)
			{
               ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

         #region Constructors

		/// <summary>
		/// Write-only id of the column to open; Load selects the list item with this name, and Save
		/// then treats it as the current column.
		/// </summary>
		public string CustomColumnID
		{
			set
			{
				_formulaID = value;
			}
		}

		/// <summary>
		/// The column added in this dialog, read after it closes; null when none was added.
		/// </summary>
		public CustomColumnInfo ColumnInfo
		{
			// The lookup uses _formulaID at read time, so it returns whichever column is current
			// when the caller reads it, as long as a column was added during the session.
			get { return _IsColumnAdded ? CustomColumnService.Instance.GetCustomColumnInfo(_formulaID) : null; }
		}

		/// <summary>
		/// Read by Shown to decide whether to open the add flow at once.
		/// </summary>
		public bool AddNewColumn
		{
			get	{ return _addNewColumn;	}
			set	{ _addNewColumn = value; }
		}
		
		/// <summary>
		/// The getter is private, so only this dialog reads the path, in Shown.
		/// </summary>
		public string CustomColumnFileToImport
		{
			private get {return _customColumnImportExportFilePath;}
			set {_customColumnImportExportFilePath = value;}
		}

		/// <summary>
		/// Construction order matters: InitializeComponent and InitDesigner create the controls,
		/// text and images are applied next, and UpdateLayout runs last so it mirrors the final
		/// sizes. This matters for the AutoSize btnMoveDown, which may resize once its text is set.
		/// </summary>
		public CustomColumnDialog()
		{
            // Set before the try block so the flag is false even if building the controls fails.
            AddNewColumn = false;
			
			try
			{
				InitializeComponent();

				InitDesigner();

				// The dialog has a fixed size, so the pixel positions set in InitDesigner hold.
				this.IsResizable = false;
				this.ShowMaxButton = false;
				this.ShowMinButton = false;
				
				SetControlsDirection();
				SetControlsText();
				setControlsProperties();
				UpdateLayout();
			}
			catch(Exception ex)
			{
                ServerLogger.Instance.LogError(ex);
			}
		}

         #endregion

		#region Event Handlers

        /// <summary>
        /// Fills the list and puts a column into the editor: the first item when no id was
        /// requested, otherwise the item matching _formulaID.
        /// </summary>
        public void frm_CustomColumn_Load(object sender, System.EventArgs e)
		{ 
		    try
            {
                // Conditional formats are loaded before the list so the combo already has items to
                // match a column's ConditionalFormatId against.
                ctrlCustomColumn.LoadConditionalFormat();
				LoadAvailableCustomColumns();

				// With no requested id the first column, if any, is selected; an empty list leaves
				// nothing selected, and Shown then starts the add flow.
				if(_formulaID==null)
				{
					if(lstCustomColumn.Items.Count>0)
						lstCustomColumn.SelectedIndex = 0;
				}
				else
				{
					foreach (CustomListBoxItem oneitem in lstCustomColumn.Items)
					{
						if(oneitem.Name == _formulaID)
						{	
							// Selecting without events keeps ItemSelected from running, so the
							// editor is filled inline below instead of through
							// FillCtrlCustomColumn.
							lstCustomColumn.SelectedItemWithoutEvents=oneitem;

							CustomColumnInfo customColumnInfo = CustomColumnService.Instance.GetCustomColumnInfo(_formulaID);
							// With no stored record for the id, the item stays selected but the
							// editor is left unfilled.
							if (customColumnInfo == null)
								break;

							ctrlCustomColumn.txtEquationName.Text = customColumnInfo.Caption;
							
							// Falls back to CustomColumnFormula when no original formula is
							// recorded, writing the value into the object the service returned.
							if(string.IsNullOrEmpty(customColumnInfo.CustomColumnOriginalFormula))
							    customColumnInfo.CustomColumnOriginalFormula = customColumnInfo.CustomColumnFormula;

							// The editor shows the formula with technical indicator ids converted
							// to their captions.
							ctrlCustomColumn.customEquationAndOperationsCustomColumnControl.FormulaText = CustomColumnService.Instance.ConvertTechnicalIndicatorIDToCaption(customColumnInfo.CustomColumnOriginalFormula);
							
							string ConditionalFormatId = customColumnInfo.ConditionalFormatId;
							// The check box is cleared first and set again only when a combo
							// item's value equals the column's conditional format id.
							ctrlCustomColumn.chkAddConditionalFormat.Checked = false;

							if(string.IsNullOrEmpty(ConditionalFormatId))
								break;

							// This loop has no break, so when several combo items match, the last
							// one stays selected.
							foreach (ExtendedComboBoxItem obj_item in ctrlCustomColumn.cmbConditionalFormat.Items)
							{
								if(obj_item.ItemValue==ConditionalFormatId)
								{
									ctrlCustomColumn.chkAddConditionalFormat.Checked = true;
									ctrlCustomColumn.cmbConditionalFormat.SelectedItem = obj_item;
								}
							}

							// Stops after the first list item whose name equals the id.
							break;
						}
					}
				}

            }
            catch(Exception ex)
			{
               ServerLogger.Instance.LogError(ex);
			}
        }

		/// <summary>
		/// A pending import runs first, outside the try block; when it returns a column, the add
		/// flow is skipped. A null result falls through to the add check.
		/// </summary>
		public void frm_CustomColumn_Shown(object sender, System.EventArgs e)
		{
			if(!string.IsNullOrEmpty(CustomColumnFileToImport))
			{
				var importedCustomColumn =  CustomColumnService.Instance.ImportCustomColumn(this, CustomColumnFileToImport);
				if(importedCustomColumn!= null)
				{
					HandleImportedCustomColumn(importedCustomColumn);
					return;
				}
			}
			
			try
            {
				// Opens the add flow when the caller asked for it or when there are no columns
				// yet; the handler is called directly with null sender and args.
				if (AddNewColumn || lstCustomColumn.Items.Count < 1)
                    btnAddCustomColumn_Click(null, null);                

            }
            catch(Exception ex)
			{
               ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Rebuilds the list from the service's non-secured columns in the order returned; each
		/// item's Name holds the column id and Text its caption, which the other handlers depend
		/// on.
		/// </summary>
		private void LoadAvailableCustomColumns()
		{
            try
            {
				var customColumnsInfo = CustomColumnService.Instance.GetAllAvailableCustomColumns(CustomColumnsIncludedType.NonSecuredCustomColumns);

                lstCustomColumn.SuspendLayout();
                lstCustomColumn.Items.Clear();
				foreach (var customColumnInfo in customColumnsInfo)
				{
					CustomListBoxItem obj_item = new CustomListBoxItem();
                    obj_item.Name = customColumnInfo.Id;
                    obj_item.Text = customColumnInfo.Caption;

					lstCustomColumn.Items.Add(obj_item);
				}
                
                lstCustomColumn.ResumeLayout();
            }
            catch(Exception ex)
			{
               ServerLogger.Instance.LogError(ex);
			}
		}
		/// <summary>
		/// Saves the current column first and stops if that fails, so its edits are not lost. It
		/// then asks whether to create a new column or import one from a file.
		/// </summary>
		private void btnAddCustomColumn_Click(object sender, System.EventArgs e)
		{
		    try
			{
				// The save is skipped when no column is current or the list is empty.
				if(!string.IsNullOrEmpty(_formulaID) && lstCustomColumn.Items.Count > 0 && !Save(_formulaID))
					return;

				var customColumnDialog =
					new ChooseAddingWayDialog(TcTextTranslation
						.ArabizingFormText("customColumn~newCustomColumnDialogTitle", 44),
						TcTextTranslation.ArabizingFormText("customColumn~instuctionsTitle", 43),
						TcTextTranslation.ArabizingFormText("customColumn~instuction1CutomColumn", 44),
						TcTextTranslation.ArabizingFormText("customColumn~instruction2CutomColumn", 42));

				// Only Cancel stops the flow; any other result goes on to the chosen way of
				// adding.
				if (customColumnDialog.ShowDialog(this) == DialogResult.Cancel)
					return;

				// AddingObjectWay.New creates an empty column; any other choice opens a file
				// picker, starting on the user's desktop, and imports the picked file.
				if (customColumnDialog.SelectedAddingWay == AddingObjectWay.New)
				{
					AddNewCustomColumn();
				}
				else
				{
					string pathToOpen = null;
					var filterTwo = CustomColumnService.Instance.CustomColumnImportFileExtentionFilter;
					bool result =
						FileUtils.TryOpenFileUsingOpenFileDialog(this, TcTextTranslation.ArabizingFormText("customColumn~openFilePathTitle", 113),
							FilesPaths.UserDeskTopPath,
							filterTwo, out pathToOpen);
					// A false result means no file was picked, and nothing is imported.
					if (result)
					{
						var customColumnInfo =  CustomColumnService.Instance.ImportCustomColumn(this, pathToOpen);
						if(customColumnInfo!= null)
						{
							HandleImportedCustomColumn(customColumnInfo);
						}
					}
				}
            }
            catch(Exception ex)
			{
               ServerLogger.Instance.LogError(ex);
			}
        }

		/// <summary>
		/// Asks for a name through CreateNewNameDialog, which is given the service, and adds a list
		/// item for it; Cancel leaves everything unchanged.
		/// </summary>
		private void AddNewCustomColumn()
		{
			var createNewNameDialog = new CreateNewNameDialog(CustomColumnService.Instance);

			if (createNewNameDialog.ShowDialog(this) == DialogResult.Cancel)
				return;

		    // Only a list item is added here; the column is stored when a later Save finds its id
		    // missing from the service.
		    AddNewCustomColumnToAvailableCustomColumns(createNewNameDialog.NewName);
			// The flag is set as soon as the name is confirmed, before the column is stored.
			_IsColumnAdded = true;
		}

        /// <summary>
        /// Adds a new list item with a new id for the given column name
        /// and enables editing of it.
        /// </summary>
		/// <param name="columnName">Name of formula</param>
		private void AddNewCustomColumnToAvailableCustomColumns(string columnName)
        {
            try
            {
				var customColumnListItem = new CustomListBoxItem();
				// The service supplies the id, but nothing is stored under it yet.
				customColumnListItem.Name = CustomColumnService.Instance.GetCustomColumn_NewID();
				customColumnListItem.Text = columnName;

                this.lstCustomColumn.Items.Add(customColumnListItem);
                this.lstCustomColumn.SelectedItem = customColumnListItem;

                // Editing, delete and export are enabled at once rather than waiting for the
                // list's next Paint.
                this.ctrlCustomColumn.Enabled = true;
                this.btnDeleteCustomColumn.Enabled = true;
                this.btnExport.Enabled = true;
            }
            catch(Exception ex)
			{
               ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Adds an imported column to the list, selects it without raising ItemSelected, then fills
		/// the editor. The selection must come first because FillCtrlCustomColumn reads the
		/// selected item and takes _formulaID from it.
		/// </summary>
		private void HandleImportedCustomColumn(CustomColumnInfo customColumn)
		{
				var newListItem = new CustomListBoxItem(customColumn.Caption , customColumn.Id);
				newListItem.Name = customColumn.Id;
				newListItem.Text = customColumn.Caption;

				lstCustomColumn.Items.Add(newListItem);
				lstCustomColumn.SelectedItemWithoutEvents = newListItem;

				FillCtrlCustomColumn(customColumn);

				Invalidate();
		}

		/// <summary>
		/// Deletes the selected column after three checks: an item must be selected, the column
		/// must not be used in the technical advisor or builder, and the user must confirm. The
		/// editor is then cleared and the first remaining column selected.
		/// </summary>
		private void btnDeleteCustomColumn_Click(object sender, System.EventArgs e)
		{
            try
            {
				if (lstCustomColumn.SelectedItem == null)
				{

					MessageBoxService.ShowMessageBox(
					new ErrorMessageBoxParams(
						TcTextTranslation.ArabizingFormText("global~generalDialogTitle", 0), "" ,
						TcTextTranslation.ArabizingFormText("global~selectItemToDelete", 15)), this);

					return;
				}

				string customColumnGUID = lstCustomColumn.SelectedItem.Name;

				bool inTechAdvisor;
				bool inBuilder;

				// Both out flags report where the column is still referenced; either one blocks
				// the delete.
				CustomColumnService.Instance.IsCustomColumnUsed(customColumnGUID, out inTechAdvisor, out inBuilder);

				if (inTechAdvisor || inBuilder)
				{
					#region Get Data to show
					
					string messageToShow = TcTextTranslation.ArabizingFormText("customColumn~cannotDeleteColumn", 22);
					
					string usedInTechAdvisor =
						TcTextTranslation.ArabizingFormText("customColumn~usedInTecnicalAdvisor", 26);
					
					string usedInBuilder =
						TcTextTranslation.ArabizingFormText("customColumn~usedInBuilder", 27);
					
					string and =
						TcTextTranslation.ArabizingFormText("global~and", 28);

					// With both flags set, the message is the base text, a newline and the advisor
					// text, then a newline, the word for "and", a newline and the builder text;
					// with only the builder flag it is the base text, a newline and the builder
					// text.
					messageToShow += (inTechAdvisor ? "\n" + usedInTechAdvisor : "");
					messageToShow += (inBuilder ? "\n" + (inTechAdvisor ? and + "\n" : String.Empty) + usedInBuilder : "");

                    #endregion

					MessageBoxService.ShowMessageBox(
					new ErrorMessageBoxParams(
						TcTextTranslation.ArabizingFormText("global~warningDialogTitle", 0), "" ,
						messageToShow), this);

                    return;
				}

				if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("global~generalDialogTitle", 0), "",
					TcTextTranslation.ArabizingFormText("global~sureToDelete", 16)), this) == DialogResult.Yes)
				{					
					// The service delete happens before the list item is removed, and the catch
					// below does not restore it if a later step fails.
					CustomColumnService.Instance.DeleteCustomColumn(customColumnGUID);
					ServerLogger.Instance.LogAction(ServerLogMessageType.Action_DeleteCustomColumn, String.Empty, String.Empty);

					int removedIndex = lstCustomColumn.SelectedItem.Index;
					lstCustomColumn.Items.RemoveAt(removedIndex);
					
					// The editor is emptied and _formulaID cleared so that any later Save finds no
					// current column and does not try to save the deleted one.
					ctrlCustomColumn.txtEquationName.Text = String.Empty;
					ctrlCustomColumn.customEquationAndOperationsCustomColumnControl.FormulaText = String.Empty;

					// The selection is cleared first; the first remaining item is then selected,
					// or editing is disabled when none remain.
					lstCustomColumn.SelectedIndex = -1;
					_formulaID = null;
					
					if (lstCustomColumn.Items.Count < 1)
                    {
                        this.ctrlCustomColumn.Enabled = false;
                        this.btnDeleteCustomColumn.Enabled = false;
						this.btnExport.Enabled = false;
                    }
                    else
                    {
                        lstCustomColumn.SelectedIndex = 0;
                    }
				}
            }
            catch(Exception ex)
			{
               ServerLogger.Instance.LogError(ex);
			}
        }
		/// <summary>
		/// Runs on every repaint of the list and keeps the editor and the delete, move and export
		/// buttons enabled exactly when the list has at least one item.
		/// </summary>
		private void lstCustomColumn_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            try
            {
                bool list_Item_Exist = lstCustomColumn.Items.Count > 0;
                ctrlCustomColumn.Enabled = list_Item_Exist;
                btnDeleteCustomColumn.Enabled = list_Item_Exist;
                btnMoveDown.Enabled = list_Item_Exist;
                btnMoveUp.Enabled = list_Item_Exist;
                btnExport.Enabled = list_Item_Exist;
            }
            catch(Exception ex)
			{
                ServerLogger.Instance.LogError(ex);					
			}
		}
		
		/// <summary>
		/// Closes only after the current column saves; a validation failure or a declined edit
		/// keeps the dialog open.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
		    try
			{
				if (Save(_formulaID))
				{
					if (_IsColumnAdded)
					{
						// The new-column action is logged at close, once per session, however many
						// columns were added.
						ServerLogger.Instance.LogAction(ServerLogMessageType.Action_NewCustomColumn, String.Empty, String.Empty);
					}

					this.Close();
				}
			}
			catch(Exception ex)
			{
                ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Persists the editor's contents for formulaID. It returns true when there is nothing to
		/// save or the save completes, and false when validation fails, the user declines a formula
		/// change, or an exception is logged. Callers treat false as cancelling their own action.
		/// </summary>
		private bool Save(string formulaID)
		{
            try
            {
				// A null id means no column is in the editor, which counts as success.
				if (formulaID == null)
					return true;

                var columnName = string.Empty;
                var rawFormula = string.Empty;
                var formula = string.Empty;
                var conditionalFormatID = string.Empty;

                // CanSave validates the editor and fills the four values through ref; a false
                // result aborts before anything is written.
                if (!CustomColumnService.Instance.CanSave(ctrlCustomColumn, formulaID,
                    ref columnName, ref rawFormula, ref formula, ref conditionalFormatID))
                {
                    return false;
                }

				var isFormulaNew = false;

                // An id the service does not hold yet is a new column, which is created with the
                // editor's values and marked new.
                if (!CustomColumnService.Instance.ContainsCustomColumn(formulaID))
                {
					isFormulaNew = true;
					CustomColumnService.Instance.UpdateCustomColumn(formulaID, columnName, conditionalFormatID, rawFormula, formula);
                }

				var isFormulaUpdated = false;

				// Reread after the possible insert, so the comparison below runs against what the
				// service now holds.
				var customColumnInfo = CustomColumnService.Instance.GetCustomColumnInfo(ConversionUtils.ToString(formulaID));
				
				// Asks before storing a changed conditional format or formula; formulas are
				// compared with FormulaUtilities.AreEqual rather than plain string equality. A
				// change of name alone does not prompt.
				if (customColumnInfo.ConditionalFormatId != conditionalFormatID || !(FormulaUtilities.AreEqual(customColumnInfo.CustomColumnOriginalFormula ,rawFormula)))
                {
                    if (MessageBoxService.ShowMessageBox(
									new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("global~generalDialogTitle", 0), "",
									TcTextTranslation.ArabizingFormText("customcolumn~AreYouSureYouWantToEditThisFormula", 21)), this) == DialogResult.Yes)
                    {
						isFormulaUpdated = true;

						CustomColumnService.Instance.UpdateCustomColumn(formulaID, columnName, conditionalFormatID,
                        rawFormula, formula);
                    }
                    else
                    {
                        // On No, the editor is reset from the stored column and false is returned,
                        // so the caller's switch, close, move or export does not happen.
                        customColumnInfo =  CustomColumnService.Instance.GetCustomColumnInfo(formulaID);

                        if(string.IsNullOrEmpty(customColumnInfo.CustomColumnOriginalFormula))
							customColumnInfo.CustomColumnOriginalFormula = customColumnInfo.CustomColumnFormula;

						ctrlCustomColumn.txtEquationName.Text = customColumnInfo.Caption;
						ctrlCustomColumn.customEquationAndOperationsCustomColumnControl.FormulaText = CustomColumnService.Instance.ConvertTechnicalIndicatorIDToCaption(customColumnInfo.CustomColumnOriginalFormula);
						ctrlCustomColumn.chkAddConditionalFormat.Checked = false;

                        foreach (ExtendedComboBoxItem conitem in ctrlCustomColumn.cmbConditionalFormat.Items)
						{
                            // Unlike Load, this loop stops at the first matching combo item.
                            if (conitem.ItemValue == customColumnInfo.ConditionalFormatId)
                            {
                                ctrlCustomColumn.cmbConditionalFormat.SelectedItem = conitem;
                                ctrlCustomColumn.chkAddConditionalFormat.Checked=true;
                                break;
                            }
                        }
                        
                        return false;
                    }     
                }
                
                // A rename is applied to the list text and the service without asking; it also
                // counts as an update for the notification below.
                foreach (CustomListBoxItem item in lstCustomColumn.Items)
                {
                    if (item.Name.Equals(formulaID))
                    {
                        if (item.Text != columnName)
						{
							item.Text = columnName;

							isFormulaUpdated = true;

							CustomColumnService.Instance.UpdateCustomColumn(formulaID, columnName, conditionalFormatID, rawFormula, formula);
						}

                        break;
                    }
                }
                
				// Runs only on a successful save, to pass the new or changed column to the market
				// watch screens.
				ApplyCustomColumnToAllMarketWatches(isFormulaNew , formulaID , isFormulaUpdated);

			    return true;
            }
            catch(Exception ex)
			{
                ServerLogger.Instance.LogError(ex);
			}
			
			return false;
		}

		/// <summary>
		/// Does nothing unless at least one MarketWatchScreen is docked in the main window. A new
		/// column is added to the screens only after the user agrees; an updated one is pushed as
		/// Update without asking. When both flags are set, only the new-column path runs.
		/// </summary>
		private void ApplyCustomColumnToAllMarketWatches(bool isFormulaNew , string tmpFormulaID , bool isFormulaUpdated)
		{
			var marketWatchOpen = false;
			foreach (var item in MDI.Instance.dockPanel.Contents)
			{
				var screen = item as MarketWatchScreen;
				if (screen != null)
				{
					marketWatchOpen = true;
					break;
				}
			}
	
			if (marketWatchOpen)
			{                                
				if (isFormulaNew)                                        
				{
					if (MessageBoxService.ShowMessageBox(
								new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("global~generalDialogTitle", 0), "",
								TcTextTranslation.ArabizingFormText("customcolumn~AreYouSureYouWantToAddItToOtherMarketWatch", 20)), this) != DialogResult.Yes)
					{
						return;
					}
                    	
                    CustomColumnInfo colInfo = CustomColumnService.Instance.GetCustomColumnInfo(tmpFormulaID);
                    GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(colInfo, GenericColumnOperationType.Add);
				}
				else if (isFormulaUpdated)
				{
					var customColumnInfo = CustomColumnService.Instance.GetCustomColumnInfo(tmpFormulaID);

					GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(customColumnInfo , GenericColumnOperationType.Update);
				}
                   
			}
		}
    	
        /// <summary>
        /// Saves the column being left. If that fails, the list selection goes back to that column
        /// without events so the list and the editor keep showing the same column; otherwise the
        /// newly selected column is loaded.
        /// </summary>
        private void lstCustomColumn_ItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
				if (!string.IsNullOrEmpty(_formulaID))
				{
					if (!Save(_formulaID))
					{
						foreach (CustomListBoxItem listItem in lstCustomColumn.Items)
							if (listItem.Name == _formulaID)
							{
								lstCustomColumn.SelectedItemWithoutEvents = listItem;
								return;
							}

						return;
					}
				}

				var selectedItemGuid = lstCustomColumn.SelectedItem.Name;

				// For a list item that has not been saved yet the service returns null, and
				// FillCtrlCustomColumn shows just its name with an empty formula.
				var customColumnInfo = CustomColumnService.Instance.GetCustomColumnInfo(selectedItemGuid);
				FillCtrlCustomColumn(customColumnInfo);
            }

            catch(Exception ex)
			{
                ServerLogger.Instance.LogError(ex);
			}
        }

		/// <summary>
		/// Fills the editor for the selected list item, taking the name from the item's text rather
		/// than the stored caption and making the item's id the current _formulaID. A null info
		/// clears the formula and the conditional-format check.
		/// </summary>
		private void FillCtrlCustomColumn(CustomColumnInfo customColumnInfo)
		{
			this.ctrlCustomColumn.txtEquationName.Text = this.lstCustomColumn.SelectedItem.Text;
			_formulaID = this.lstCustomColumn.SelectedItem.Name;

			if (customColumnInfo == null)
			{
				ctrlCustomColumn.customEquationAndOperationsCustomColumnControl.FormulaText = String.Empty;
				ctrlCustomColumn.chkAddConditionalFormat.Checked = false;
				return;
			}
						
			if(string.IsNullOrEmpty(customColumnInfo.CustomColumnOriginalFormula))
			    customColumnInfo.CustomColumnOriginalFormula = customColumnInfo.CustomColumnFormula;

			ctrlCustomColumn.customEquationAndOperationsCustomColumnControl.FormulaText = CustomColumnService.Instance.ConvertTechnicalIndicatorIDToCaption(customColumnInfo.CustomColumnOriginalFormula);
			ctrlCustomColumn.chkAddConditionalFormat.Checked = false;

			if (string.IsNullOrEmpty(customColumnInfo.ConditionalFormatId))
				return;

			// The combo is loaded before the id is selected, as in Load, so there are items to
			// match against.
			ctrlCustomColumn.LoadConditionalFormat();
			ctrlCustomColumn.SelectConditionalFormat(customColumnInfo.ConditionalFormatId);
		}
		
        /// <summary>
        /// Saves first and then moves the selected column one place up in both the service and the
        /// list, keeping the two orders in step; the top item, index 0, stays put. For example, the
        /// item at index 3 moves to index 2.
        /// </summary>
        private void btnMoveUp_MouseDown(object sender, System.EventArgs e)
		{
		    try    
			{
				if(!string.IsNullOrEmpty(_formulaID) && lstCustomColumn.Items.Count > 0 && !Save(_formulaID))
					return;

				var currentIndex = lstCustomColumn.SelectedItem.Index;
				
				if (currentIndex == 0)
                    return;

				var selectedItemName = lstCustomColumn.Items[currentIndex].Name;
				CustomColumnService.Instance.MoveUp(selectedItemName);

                lstCustomColumn.SelectedItem.Index = currentIndex - 1;
            }
            catch(Exception ex)
			{
                ServerLogger.Instance.LogError(ex);
			}
		}
		/// <summary>
		/// Saves first, then moves the selected column one place down in the service and the list.
		/// The last index is Count - 1, so with 5 items the item at index 4 stays put.
		/// </summary>
		private void btnMoveDown_MouseDown(object sender, System.EventArgs e)
		{
		    try
			{
				if (!string.IsNullOrEmpty(_formulaID) && lstCustomColumn.Items.Count > 0 && !Save(_formulaID))
					return;

				var currentIndex = lstCustomColumn.SelectedItem.Index;

				var lastIndex = lstCustomColumn.Items.Count - 1;
				if (currentIndex == lastIndex)
					return;

				var selectedItemName = lstCustomColumn.Items[currentIndex].Name;
				CustomColumnService.Instance.MoveDown(selectedItemName);

                lstCustomColumn.SelectedItem.Index = currentIndex + 1;
            }
            catch(Exception ex)
			{
               ServerLogger.Instance.LogError(ex);
			}
		
		}
		

		#region Export Table

        /// <summary>
        /// Export first saves the current column and stops if that fails. It then rereads the
        /// stored column and offers a save dialog that starts on the desktop with the caption as
        /// the file name. The column is written only when a path is chosen.
        /// </summary>
        private void BtnExport_Click(object sender, System.EventArgs e)
        {
            if (!Save(_formulaID))
                return;

            try
            {
				var customColumn = CustomColumnService.Instance.GetCustomColumnInfo(ConversionUtils.ToString(_formulaID));
				
				string exportedFilePath = null;
				var path = FilesPaths.UserDeskTopPath;
				var filter = CustomColumnService.Instance.CustomColumnExportFileExtentionFilter;

				if (FileUtils.TrySaveFileUsingSaveFileDialog(this, customColumn.Caption, path, filter,
					out exportedFilePath))
				{
					CustomColumnService.Instance.ExportCustomColumn(customColumn, exportedFilePath);
				}

            }
			catch (ExportFileException exportException)
			{
				// ExportFileException is caught before the general Exception, as C# requires for
				// the more specific type, so export-file failures get their own message; both
				// paths log the error first.
				ServerLogger.Instance.LogError(exportException);
				MessageBoxService.ShowMessageBox(
					new ErrorMessageBoxParams(
						TcTextTranslation.ArabizingFormText("global~errorDialogTitle", 0), "" ,
                        TcTextTranslation.ArabizingFormText("customColumn~errorNotSaved", 50)), this);                        
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
				MessageBoxService.ShowMessageBox(
					new ErrorMessageBoxParams(
						TcTextTranslation.ArabizingFormText("global~errorDialogTitle", 0), "" ,
                        TcTextTranslation.ArabizingFormText("customColumn~errorNotSavedChange", 49)), this);                        
                
            }
        }
		#endregion

		#endregion
    }
}
