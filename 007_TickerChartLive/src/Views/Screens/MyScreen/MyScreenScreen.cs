/*
 * Hosts two to four other market screens inside this one window, arranges them in nested
 * SplitContainers according to a saved layout, and sends one chosen symbol to all of them. The
 * shared state is _clsMyScreenProperties, which holds the layout, the window type and saved
 * properties of each slot, and the splitter distances. The constructor reads the default
 * properties and calls LoadDesign, which closes any old children, builds the split tree, creates
 * each child through CreateInstance and either sets the splitter distances or leaves them to the
 * Load handler. A symbol from the search box, the CompanySymbol setter or auto-link goes through
 * UpdateData, which updates each child according to the window type recorded for its slot.
 * GetProperties and SetProperties save and restore the whole arrangement, finding the splitters by
 * the names LoadDesign gives them.
 */
#pragma warning disable IDE1006
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using TickerChartLive.Views.Dialogs.MyScreen;
using TickerChartDocking.Docking;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Views.Screens.TickerChartDockContent;

namespace TickerChartLive.Views.Screens.MyScreen
{
	public class MyScreenScreen : TCDockContent, IScreen
	{
		#region Fields
		/// <summary>
		/// The single properties object this screen reads and changes; SetProperties replaces the
		/// reference, while LoadDesign, Design_Click and GetProperties write into it in place.
		/// </summary>
		private clsMyScreenProperties _clsMyScreenProperties;
		internal CustomAutoHideToolbar _CustomAutoHideToolbar;
		internal System.Windows.Forms.Panel _pnlContents;
		private FlatAutoHideToolbarItem _flatAutoHideToolbarItem_Design;
		private CustomAutoCompleteTextBoxControl _AutoCompleteTextBox;
		/// <summary>
		/// Slots one to four, matching MyScreenType1..4 and MyScreenProperties1..4; a slot is null
		/// when the layout uses fewer windows or CreateInstance returned null for it.
		/// </summary>
		private TCDockContent _content1;
		private TCDockContent _content2;
		private TCDockContent _content3;
		private TCDockContent _content4;
		/// <summary>
		/// Set by LoadDesign when a split container has no size yet, so that
		/// MDI_Child_MyScreen_Load applies the distances once the form has been sized.
		/// </summary>
		private bool _isSetDistance;
		#endregion

		#region Window Members
		private Container components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// MDI_Child_MyScreen
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(638, 411);
			this.Name = "MDI_Child_MyScreen";
			this.Text = "MY SCREEN";
			this.ResumeLayout(false);

		}
		#endregion

		#region DockContent Override Methods
		public override ScreenType Type
		{
			get {return ScreenType.MyScreen;}
		}

		public override System.Drawing.Size DefaultSize
		{
			get {return new System.Drawing.Size(800, 750);}
		}

		public override string GetWatchlistID()
		{
			return null;
		}

		/// <summary>
		/// Both checks must pass: the MyScreen feature must be authorized, and the number of open
		/// screens of this type must not exceed the service's limit.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				if (!(AuthorizationService.Instance.IsAuthorized(FeatureType.F_MyScreen)))
				{
					return false;
				}

				if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
				{
					return false;
				}

				return true;
			}
		}
		#endregion

		#region DockContentID Properties & Methods
		/// <summary>
		/// Produces the type's full name, a comma, then WindowGUID.
		/// </summary>
		protected override string GetPersistString()
		{
			return this.GetType() + "," + WindowGUID;
		}
		#endregion

		#region Public Properties & Functions
		private string _companySymbol = "";
		/// <summary>
		/// The setter stores the value, pushes it to the children and the title through UpdateData,
		/// then shows it in the search box. It needs _AutoCompleteTextBox, so it must not run
		/// before InitFlatToolbar. An empty value is stored, but UpdateData leaves the children
		/// unchanged.
		/// </summary>
		public string CompanySymbol
		{
			get
			{
				return _companySymbol;
			}
			set
			{
				_companySymbol = value;
				UpdateData(_companySymbol);
				_AutoCompleteTextBox.SetSelectedItem(value);
			}
		}

		/// <summary>
		/// A custom title takes priority. Only when it is empty is the title built from the company
		/// info for the current symbol, followed by a translated " &lt;Tab My Screen&gt;" suffix.
		/// </summary>
		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			CompanyWindowTitleInfo titleInfo = new CompanyWindowTitleInfo();
			titleInfo.Title = new WindowTitleTextItem(base.CustomTitle);

			if (string.IsNullOrEmpty(titleInfo.Title.Text))
			{
				titleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);

				titleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(string.Format(" <{0} {1}>", TcTextTranslation.ArabizingFormText("Tab", 1), TcTextTranslation.ArabizingFormText("My Screen", 0))));
			}

			return titleInfo;
		}

		/// <summary>
		/// The getter records the live state before returning it. The setter's cast runs outside
		/// SetProperties' try block, so an object of another properties class throws
		/// InvalidCastException to the caller.
		/// </summary>
		public clsProperties Properties
		{
			get
			{
				return GetProperties();
			}

			set
			{
				SetProperties((clsMyScreenProperties)value);
			}
		}

		/// <summary>
		/// Copies the window identity, tab settings, symbol, auto-link, each child's properties and
		/// the current splitter distances into the shared object, and returns that same instance
		/// rather than a copy. If anything throws, the error is logged and the partly updated
		/// object is still returned.
		/// </summary>
		private clsMyScreenProperties GetProperties()
		{
			try
			{
				this._clsMyScreenProperties.WindowGUID = this.WindowGUID;
				this._clsMyScreenProperties.Title = this.CustomTitle;
				this.GetTabProperties(this._clsMyScreenProperties);
				this._clsMyScreenProperties.Symbol = this.CompanySymbol;
				this._clsMyScreenProperties.AutoLink = this.AutoLink;
				// Each child's toolbar expansion is set to match this screen's before its
				// properties are read, so the saved child state carries the host's toolbar state.
				if (!((_content1 == null)))
				{
					_content1.IsToolbarExpanded = this.IsToolbarExpanded;
					_clsMyScreenProperties.MyScreenProperties1 = ((IScreen)_content1).Properties;
				}
				if (!((_content2 == null)))
				{
					_content2.IsToolbarExpanded = this.IsToolbarExpanded;
					_clsMyScreenProperties.MyScreenProperties2 = ((IScreen)_content2).Properties;
				}
				if (!((_content3 == null)))
				{
					_content3.IsToolbarExpanded = this.IsToolbarExpanded;
					_clsMyScreenProperties.MyScreenProperties3 = ((IScreen)_content3).Properties;
				}
				if (!((_content4 == null)))
				{
					_content4.IsToolbarExpanded = this.IsToolbarExpanded;
					_clsMyScreenProperties.MyScreenProperties4 = ((IScreen)_content4).Properties;
				}

				// The splitters are found by walking every control under _pnlContents and matching
				// the names LoadDesign gives them. In FourWindows, for example, spc_MainView goes
				// to SplitterDistance1, spc_ScreenA to 2 and spc_ScreenB to 3. A field whose
				// container is absent in the current layout keeps its old value.
				_T_ChildControls = new List<Control>();
				GetChilds(_pnlContents);
				foreach (Control control in _T_ChildControls)
				{
					switch (control.Name)
					{
						case "spc_MainView":
							this._clsMyScreenProperties.SplitterDistance1 = ((SplitContainer)control).SplitterDistance; break;
						case "spc_ScreenA":
							this._clsMyScreenProperties.SplitterDistance2 = ((SplitContainer)control).SplitterDistance; break;
						case "spc_ScreenB":
							this._clsMyScreenProperties.SplitterDistance3 = ((SplitContainer)control).SplitterDistance; break;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			return this._clsMyScreenProperties;
		}

		/// <summary>
		/// The order matters. LoadDesign rebuilds and recreates the children from the layout first,
		/// the saved child properties are then applied to those new children, and the symbol is set
		/// last so it reaches children that already hold their own settings. If a step throws, it
		/// is logged and the steps after it do not run.
		/// </summary>
		private void SetProperties(clsMyScreenProperties lProperties)
		{
			try
			{
				_clsMyScreenProperties = lProperties;
				this.CustomTitle = this._clsMyScreenProperties.Title;
				this.SetTabProperties(this._clsMyScreenProperties);
				this.AutoLink = this._clsMyScreenProperties.AutoLink;
				this.LoadDesign(this._clsMyScreenProperties);
				if (!((_content1 == null)))
				{
					((IScreen)_content1).Properties = _clsMyScreenProperties.MyScreenProperties1;
				}
				if (!((_content2 == null)))
				{
					((IScreen)_content2).Properties = _clsMyScreenProperties.MyScreenProperties2;
				}
				if (!((_content3 == null)))
				{
					((IScreen)_content3).Properties = _clsMyScreenProperties.MyScreenProperties3;
				}
				if (!((_content4 == null)))
				{
					((IScreen)_content4).Properties = _clsMyScreenProperties.MyScreenProperties4;
				}
				CompanySymbol = this._clsMyScreenProperties.Symbol;
				_AutoCompleteTextBox.SetSelectedItem(this._clsMyScreenProperties.Symbol);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

		#region "MyScreen Methods"
		/// <summary>
		/// Scratch list filled by GetChilds; GetProperties allocates a new one before each walk.
		/// </summary>
		private List<Control> _T_ChildControls;
		/// <summary>
		/// Depth-first walk that adds each control before its descendants. It appends to
		/// _T_ChildControls, so the caller must create that list first.
		/// </summary>
		public void GetChilds(Control container)
		{
			foreach (Control control in container.Controls)
			{
				_T_ChildControls.Add(control);
				if (control.HasChildren)
				{
					GetChilds(control);
				}
			}
		}

		/// <summary>
		/// Build order: the form, the toolbar and content panel, text direction and caption, the
		/// toolbar items including the search box, the default properties, the default layout, and
		/// finally registration of the toolbar. An exception is logged and ends the sequence,
		/// leaving the screen partly built.
		/// </summary>
		public MyScreenScreen()
		{
			try
			{
				// This call is required by the Windows Form Designer.
				InitializeComponent();
				// Add any initialization after the InitializeComponent() call
				InitDesigner();
				this.SetControlsDirection();
				this.SetControlsText();
				this.setControlsProperties();
				this.UpdateLayout();
				this.InitFlatToolbar();
				// Reads the stored defaults for this properties type; Design_Click can replace
				// them through WriteDefaultProperties.
				this._clsMyScreenProperties = (clsMyScreenProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsMyScreenProperties));
				this.LoadDesign(this._clsMyScreenProperties);
				this.Toolbar = _CustomAutoHideToolbar;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// The panel is added before the toolbar. WinForms docks the control added last first, so
		/// the toolbar takes the top 30 pixels and the panel fills the rest.
		/// </summary>
		private void InitDesigner()
		{
			try
			{
				this._CustomAutoHideToolbar = new CustomAutoHideToolbar();
				// Subscribed here, so every later change in the host toolbar's height is copied to
				// the children's toolbars.
				this._CustomAutoHideToolbar.SizeChanged += CustomAutoHideToolbar1_SizeChanged;
				this._pnlContents = new System.Windows.Forms.Panel();
				this.SuspendLayout();
				// 
				// _CustomAutoHideToolbar
				// 
				this._CustomAutoHideToolbar.Dock = System.Windows.Forms.DockStyle.Top;
				this._CustomAutoHideToolbar.Location = new System.Drawing.Point(0, 0);
				this._CustomAutoHideToolbar.Name = "_CustomAutoHideToolbar";
				this._CustomAutoHideToolbar.Padding = new System.Windows.Forms.Padding(5);
				this._CustomAutoHideToolbar.Size = new System.Drawing.Size(638, 30);
				this._CustomAutoHideToolbar.TabIndex = 21;
				this._CustomAutoHideToolbar.TabStop = true;
				// 
				// _pnlContents
				// 
				this._pnlContents.Dock = System.Windows.Forms.DockStyle.Fill;
				this._pnlContents.Location = new System.Drawing.Point(0, 30);
				this._pnlContents.Name = "_pnlContents";
				this._pnlContents.Size = new System.Drawing.Size(638, 381);
				this._pnlContents.TabIndex = 22;
				// 
				// MDI_Child_MyScreen
				// 
				this.Controls.Add(this._pnlContents);
				this.Controls.Add(this._CustomAutoHideToolbar);
				this.Load += MDI_Child_MyScreen_Load;
				this.ResumeLayout(false);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Applies the splitter distances that LoadDesign could not set because the containers
		/// still had zero size.
		/// </summary>
		private void MDI_Child_MyScreen_Load(System.Object sender, System.EventArgs e)
		{
			if (_isSetDistance)
			{
				this.SetSpliterDistance();
			}
		}

		private void SetControlsDirection()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void SetControlsText()
		{
			try
			{
				this.Text = TcTextTranslation.ArabizingFormText("MY SCREEN", 0);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void setControlsProperties()
		{
		}

		private void UpdateLayout()
		{
		}

		/// <summary>
		/// Adds, in this order, the Design item, a separator and the symbol search box to the host
		/// toolbar. The search box leaves out non-market companies, and choosing an entry goes to
		/// TBI_Item_selected. In Arabic mode, each of the three controls is set right-to-left
		/// separately.
		/// </summary>
		private void InitFlatToolbar()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					_CustomAutoHideToolbar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				}

				_flatAutoHideToolbarItem_Design = new FlatAutoHideToolbarItem();
				_flatAutoHideToolbarItem_Design.ItemText = TcTextTranslation.ArabizingFormText("Design", 1);
				_flatAutoHideToolbarItem_Design.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
				_flatAutoHideToolbarItem_Design.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
				_flatAutoHideToolbarItem_Design.ItemImage = ObtaRia.Main.CurrentTheme.MyScreen_DesignImage;
				_flatAutoHideToolbarItem_Design.Click += this.Design_Click;
				if (GlobalFlags.IsArabic)
				{
					_flatAutoHideToolbarItem_Design.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				}
				_CustomAutoHideToolbar.Controls.Add(_flatAutoHideToolbarItem_Design);

				FlatAutoHideToolbarSeprator _FlatToolbarSeprator1 = new FlatAutoHideToolbarSeprator();
				_CustomAutoHideToolbar.Controls.Add(_FlatToolbarSeprator1);

				this._AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.NonMarketCompanies);
				if (GlobalFlags.IsArabic)
				{
					_AutoCompleteTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				}
				this._AutoCompleteTextBox.Width = 290;
				this._AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("Search by Symbol / Company name", 46);
				this._AutoCompleteTextBox.ItemSelected += this.TBI_Item_selected;
				this._CustomAutoHideToolbar.Controls.Add(_AutoCompleteTextBox);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// The dialog edits a clone, so Cancel leaves the live settings untouched. On OK, all three
		/// splitter distances are set to -1 on both objects so the new layout uses its default
		/// proportions. LoadDesign copies only the layout and the four window types into the live
		/// object before rebuilding, and Reset then sends the current symbol to the new children.
		/// When the dialog says to apply to all default screens, the edited properties, with those
		/// -1 distances, are written as the new defaults.
		/// </summary>
		private void Design_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				MyScreenPropertiesDialog propDialog = new MyScreenPropertiesDialog((clsMyScreenProperties)clsPropertiesReadWrite.CloneProperties(this._clsMyScreenProperties));
				if (propDialog.ShowDialog(this) == DialogResult.OK)
				{
					clsMyScreenProperties lProperties = propDialog.Properties;
					lProperties.SplitterDistance1 = this._clsMyScreenProperties.SplitterDistance1 = -1;
					lProperties.SplitterDistance2 = this._clsMyScreenProperties.SplitterDistance2 = -1;
					lProperties.SplitterDistance3 = this._clsMyScreenProperties.SplitterDistance3 = -1;
					this.LoadDesign(lProperties);
					this.Reset();

					if (propDialog.ApplyProperties == ApplyPropertiesTo.AllDefaultScreens)
					{
						clsProperties lClsProperties = lProperties;
						clsPropertiesReadWrite.WriteDefaultProperties(ref lClsProperties);
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Calls UpdateData directly rather than the CompanySymbol setter, so the search box that
		/// raised the event is not set again.
		/// </summary>
		private void TBI_Item_selected(CompanyRowInfo comapny)
		{
			UpdateData(comapny.Symbol);
		}

		/// <summary>
		/// Uses the same rules as LoadDesign: -1 means no saved distance, so a default fraction of
		/// the container's size is used. The method returns without any change if a container
		/// involved still has zero size. Controls[0] assumes LoadDesign put exactly one split
		/// container in each parent.
		/// </summary>
		private void SetSpliterDistance()
		{
			switch (_clsMyScreenProperties.MyScreenLayout)
			{
				case MyScreen_Layout.TowWindows_Vertical:
				{
					SplitContainer spc_MainView = (SplitContainer)_pnlContents.Controls[0];
					if (spc_MainView.Height < 1)
					{
						return;
					}
					// Uses integer division: a height of 401 with no saved distance gives a
					// splitter at 200.
					spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
						? _clsMyScreenProperties.SplitterDistance1
						: spc_MainView.Height / 2;
					break;
				}
				case MyScreen_Layout.TowWindows_Horizontal:
				{
					SplitContainer spc_MainView = (SplitContainer)_pnlContents.Controls[0];
					if (spc_MainView.Width < 1)
					{
						return;
					}
					spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
						? _clsMyScreenProperties.SplitterDistance1
						: spc_MainView.Width / 2;
					break;
				}
				case MyScreen_Layout.ThreeWindows_RightBiggest:
				{
					SplitContainer spc_MainView = (SplitContainer)_pnlContents.Controls[0];
					SplitContainer spc_ScreenB = (SplitContainer)spc_MainView.Panel2.Controls[0];
					if (spc_MainView.Width < 1 || spc_ScreenB.Height < 1)
					{
						return;
					}
					spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
						? _clsMyScreenProperties.SplitterDistance1
						: spc_MainView.Width / 2;
					spc_ScreenB.SplitterDistance = _clsMyScreenProperties.SplitterDistance2 != -1
						? _clsMyScreenProperties.SplitterDistance2
						: spc_ScreenB.Height / 2;
					break;
				}
				case MyScreen_Layout.ThreeWindows_TopBiggest:
				{
					SplitContainer spc_MainView = (SplitContainer)_pnlContents.Controls[0];
					SplitContainer spc_ScreenA = (SplitContainer)spc_MainView.Panel1.Controls[0];
					if (spc_MainView.Height < 1 || spc_ScreenA.Width < 1)
					{
						return;
					}
					spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
						? _clsMyScreenProperties.SplitterDistance1
						: spc_MainView.Height / 2;
					spc_ScreenA.SplitterDistance = _clsMyScreenProperties.SplitterDistance2 != -1
						? _clsMyScreenProperties.SplitterDistance2
						: spc_ScreenA.Width / 2;
					break;
				}
				case MyScreen_Layout.ThreeWindows_BottomBiggest:
				{
					SplitContainer spc_MainView = (SplitContainer)_pnlContents.Controls[0];
					SplitContainer spc_ScreenB = (SplitContainer)spc_MainView.Panel2.Controls[0];
					if (spc_MainView.Height < 1 || spc_ScreenB.Height < 1)
					{
						return;
					}
					// The default is three equal rows: for a height of 600, the main splitter goes
					// to 200 and the inner one to (600*2/3)/2 = 200.
					spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
						? _clsMyScreenProperties.SplitterDistance1
						: spc_MainView.Height / 3;
					spc_ScreenB.SplitterDistance = _clsMyScreenProperties.SplitterDistance2 != -1
						? _clsMyScreenProperties.SplitterDistance2
						: (spc_MainView.Height * 2 / 3) / 2;
					break;
				}
				case MyScreen_Layout.FourWindows:
				{
					SplitContainer spc_MainView = (SplitContainer)_pnlContents.Controls[0];
					SplitContainer spc_ScreenA = (SplitContainer)spc_MainView.Panel1.Controls[0];
					SplitContainer spc_ScreenB = (SplitContainer)spc_MainView.Panel2.Controls[0];
					if (spc_MainView.Height < 1 || spc_ScreenA.Width < 1 || spc_ScreenB.Width < 1)
					{
						return;
					}
					spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
						? _clsMyScreenProperties.SplitterDistance1
						: spc_MainView.Height / 2;
					spc_ScreenA.SplitterDistance = _clsMyScreenProperties.SplitterDistance2 != -1
						? _clsMyScreenProperties.SplitterDistance2
						: spc_ScreenA.Width / 2;
					spc_ScreenB.SplitterDistance = _clsMyScreenProperties.SplitterDistance3 != -1
						? _clsMyScreenProperties.SplitterDistance3
						: spc_ScreenB.Width / 2;
					break;
				}
			}
		}

		/// <summary>
		/// A ChartScreen child is closed with its own InternalClose; any other child goes through
		/// Form.Close.
		/// </summary>
		private void CloseContent(TCDockContent content)
		{
			if (content is ChartScreen)
			{
				((ChartScreen)content).InternalClose();
			}
			else
			{
				content.Close();
			}
		}

		/// <summary>
		/// Copies the layout and the four slot types into the shared object, closes every existing
		/// child, empties the panel and clears all slots, then builds the tree for the layout.
		/// Splitter distances are not copied from lProperties but read from the shared object. A
		/// layout value not handled below leaves the panel empty and all slots null.
		/// </summary>
		private void LoadDesign(clsMyScreenProperties lProperties)
		{
			try
			{
				this._clsMyScreenProperties.MyScreenLayout = lProperties.MyScreenLayout;
				this._clsMyScreenProperties.MyScreenType1 = lProperties.MyScreenType1;
				this._clsMyScreenProperties.MyScreenType2 = lProperties.MyScreenType2;
				this._clsMyScreenProperties.MyScreenType3 = lProperties.MyScreenType3;
				this._clsMyScreenProperties.MyScreenType4 = lProperties.MyScreenType4;
				if (!((_content1 == null)))
				{
					CloseContent(_content1);
				}
				if (!((_content2 == null)))
				{
					CloseContent(_content2);
				}
				if (!((_content3 == null)))
				{
					CloseContent(_content3);
				}
				if (!((_content4 == null)))
				{
					CloseContent(_content4);
				}
				// The children were closed first; clearing the panel then removes the old split
				// containers that held them.
				_pnlContents.Controls.Clear();
				_content1 = null;
				_content2 = null;
				_content3 = null;
				_content4 = null;

				switch (_clsMyScreenProperties.MyScreenLayout)
				{
					// A single container with a horizontal splitter, so slot one is stacked above
					// slot two and the distance is measured on Height.
					case MyScreen_Layout.TowWindows_Vertical:
					{
						SplitContainer spc_MainView = new SplitContainer
						{
							Name = "spc_MainView",
							Orientation = Orientation.Horizontal,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_MainView.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						_pnlContents.Controls.Add(spc_MainView);
						_content1 = CreateInstance(_clsMyScreenProperties.MyScreenType1);
						_content2 = CreateInstance(_clsMyScreenProperties.MyScreenType2);
						spc_MainView.Panel1.Controls.Add(_content1);
						spc_MainView.Panel2.Controls.Add(_content2);
						// Before the form has been laid out, for example during the constructor,
						// the container may have zero height. In that case the distance is left to
						// the Load handler.
						if (spc_MainView.Height < 1)
						{
							_isSetDistance = true;
							break;
						}
						spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
							? _clsMyScreenProperties.SplitterDistance1
							: spc_MainView.Height / 2;
						break;
					}
					// A vertical splitter puts slot one to the left of slot two, so the distance
					// is measured on Width.
					case MyScreen_Layout.TowWindows_Horizontal:
					{
						SplitContainer spc_MainView = new SplitContainer
						{
							Name = "spc_MainView",
							Orientation = Orientation.Vertical,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_MainView.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						_pnlContents.Controls.Add(spc_MainView);
						_content1 = CreateInstance(_clsMyScreenProperties.MyScreenType1);
						_content2 = CreateInstance(_clsMyScreenProperties.MyScreenType2);
						spc_MainView.Panel1.Controls.Add(_content1);
						spc_MainView.Panel2.Controls.Add(_content2);
						if (spc_MainView.Width < 1)
						{
							_isSetDistance = true;
							break;
						}
						spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
							? _clsMyScreenProperties.SplitterDistance1
							: spc_MainView.Width / 2;
						break;
					}
					// Slot one fills the left panel at full height. The right panel holds
					// spc_ScreenB, which stacks slot two above slot three.
					case MyScreen_Layout.ThreeWindows_RightBiggest:
					{
						SplitContainer spc_MainView = new SplitContainer
						{
							Name = "spc_MainView",
							Orientation = Orientation.Vertical,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_MainView.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						_pnlContents.Controls.Add(spc_MainView);
						SplitContainer spc_ScreenB = new SplitContainer
						{
							Name = "spc_ScreenB",
							Orientation = Orientation.Horizontal,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_ScreenB.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_ScreenB.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel2.Controls.Add(spc_ScreenB);
						_content1 = CreateInstance(_clsMyScreenProperties.MyScreenType1);
						_content2 = CreateInstance(_clsMyScreenProperties.MyScreenType2);
						_content3 = CreateInstance(_clsMyScreenProperties.MyScreenType3);
						spc_MainView.Panel1.Controls.Add(_content1);
						spc_ScreenB.Panel1.Controls.Add(_content2);
						spc_ScreenB.Panel2.Controls.Add(_content3);
						if (spc_MainView.Width < 1 || spc_ScreenB.Height < 1)
						{
							_isSetDistance = true;
							break;
						}
						spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
							? _clsMyScreenProperties.SplitterDistance1
							: spc_MainView.Width / 2;
						spc_ScreenB.SplitterDistance = _clsMyScreenProperties.SplitterDistance2 != -1
							? _clsMyScreenProperties.SplitterDistance2
							: spc_ScreenB.Height / 2;
						break;
					}
					// The top panel holds spc_ScreenA, with slot one beside slot two. Slot three
					// fills the bottom panel.
					case MyScreen_Layout.ThreeWindows_TopBiggest:
					{
						SplitContainer spc_MainView = new SplitContainer
						{
							Name = "spc_MainView",
							Orientation = Orientation.Horizontal,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_MainView.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						_pnlContents.Controls.Add(spc_MainView);
						SplitContainer spc_ScreenA = new SplitContainer
						{
							Name = "spc_ScreenA",
							Orientation = Orientation.Vertical,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_ScreenA.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_ScreenA.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel1.Controls.Add(spc_ScreenA);
						_content1 = CreateInstance(_clsMyScreenProperties.MyScreenType1);
						_content2 = CreateInstance(_clsMyScreenProperties.MyScreenType2);
						_content3 = CreateInstance(_clsMyScreenProperties.MyScreenType3);
						spc_ScreenA.Panel1.Controls.Add(_content1);
						spc_ScreenA.Panel2.Controls.Add(_content2);
						spc_MainView.Panel2.Controls.Add(_content3);
						if (spc_MainView.Height < 1 || spc_ScreenA.Width < 1)
						{
							_isSetDistance = true;
							break;
						}
						spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
							? _clsMyScreenProperties.SplitterDistance1
							: spc_MainView.Height / 2;
						spc_ScreenA.SplitterDistance = _clsMyScreenProperties.SplitterDistance2 != -1
							? _clsMyScreenProperties.SplitterDistance2
							: spc_ScreenA.Width / 2;
						break;
					}
					// Slot one is on top, and the lower panel holds spc_ScreenB, which stacks slot
					// two above slot three. This gives three rows, whose default heights are
					// worked in SetSpliterDistance.
					case MyScreen_Layout.ThreeWindows_BottomBiggest:
					{
						SplitContainer spc_MainView = new SplitContainer
						{
							Name = "spc_MainView",
							Orientation = Orientation.Horizontal,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_MainView.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						_pnlContents.Controls.Add(spc_MainView);
						SplitContainer spc_ScreenB = new SplitContainer
						{
							Name = "spc_ScreenB",
							Orientation = Orientation.Horizontal,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_ScreenB.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_ScreenB.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel2.Controls.Add(spc_ScreenB);
						_content1 = CreateInstance(_clsMyScreenProperties.MyScreenType1);
						_content2 = CreateInstance(_clsMyScreenProperties.MyScreenType2);
						_content3 = CreateInstance(_clsMyScreenProperties.MyScreenType3);
						spc_MainView.Panel1.Controls.Add(_content1);
						spc_ScreenB.Panel1.Controls.Add(_content2);
						spc_ScreenB.Panel2.Controls.Add(_content3);
						if (spc_MainView.Height < 1 || spc_ScreenB.Height < 1)
						{
							_isSetDistance = true;
							break;
						}
						spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
							? _clsMyScreenProperties.SplitterDistance1
							: spc_MainView.Height / 3;
						spc_ScreenB.SplitterDistance = _clsMyScreenProperties.SplitterDistance2 != -1
							? _clsMyScreenProperties.SplitterDistance2
							: (spc_MainView.Height * 2 / 3) / 2;
						break;
					}
					// A two-by-two grid: slots one and two side by side in the top half, slots
					// three and four side by side in the bottom half.
					case MyScreen_Layout.FourWindows:
					{
						SplitContainer spc_MainView = new SplitContainer
						{
							Name = "spc_MainView",
							Orientation = Orientation.Horizontal,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_MainView.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						_pnlContents.Controls.Add(spc_MainView);
						SplitContainer spc_ScreenA = new SplitContainer
						{
							Name = "spc_ScreenA",
							Orientation = Orientation.Vertical,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_ScreenA.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_ScreenA.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel1.Controls.Add(spc_ScreenA);
						SplitContainer spc_ScreenB = new SplitContainer
						{
							Name = "spc_ScreenB",
							Orientation = Orientation.Vertical,
							Dock = DockStyle.Fill,
							BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor
						};
						spc_ScreenB.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_ScreenB.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
						spc_MainView.Panel2.Controls.Add(spc_ScreenB);
						_content1 = CreateInstance(_clsMyScreenProperties.MyScreenType1);
						_content2 = CreateInstance(_clsMyScreenProperties.MyScreenType2);
						_content3 = CreateInstance(_clsMyScreenProperties.MyScreenType3);
						_content4 = CreateInstance(_clsMyScreenProperties.MyScreenType4);
						spc_ScreenA.Panel1.Controls.Add(_content1);
						spc_ScreenA.Panel2.Controls.Add(_content2);
						spc_ScreenB.Panel1.Controls.Add(_content3);
						spc_ScreenB.Panel2.Controls.Add(_content4);
						if (spc_MainView.Height < 1 || spc_ScreenA.Width < 1 || spc_ScreenB.Width < 1)
						{
							_isSetDistance = true;
							break;
						}
						spc_MainView.SplitterDistance = _clsMyScreenProperties.SplitterDistance1 != -1
							? _clsMyScreenProperties.SplitterDistance1
							: spc_MainView.Height / 2;
						spc_ScreenA.SplitterDistance = _clsMyScreenProperties.SplitterDistance2 != -1
							? _clsMyScreenProperties.SplitterDistance2
							: spc_ScreenA.Width / 2;
						spc_ScreenB.SplitterDistance = _clsMyScreenProperties.SplitterDistance3 != -1
							? _clsMyScreenProperties.SplitterDistance3
							: spc_ScreenB.Width / 2;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Creates the screen for a window type and hides its own symbol search box, and its
		/// separator where it has one, so symbols reach it only through this host. Unknown types
		/// return null, and exceptions are logged with null returned, so callers must test each
		/// slot.
		/// </summary>
		private TCDockContent CreateInstance(MyScreen_AvailableWindows contentType)
		{
			try
			{
				TCDockContent tmpContent;
				switch (contentType)
				{
					case MyScreen_AvailableWindows.DetailedQuote:
					{
						var tmpScreen = new DetailedQuote.DetailedQuoteScreen();
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpScreen.AutoCompleteSeprator.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.Chart:
					{
						var tmpScreen = new Chart.ChartLiveScreen();
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpScreen.SepAutoComplete.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.MarketDepthByPrice:
					{
						var tmpScreen = new MarketDepth.MarketDepthByPriceScreen();
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpScreen.SepratorAutoComplete.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.MarketDepthByOrder:
					{
						var tmpScreen = new MarketDepth.MarketDepthByOrderScreen();
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpScreen.SepratorAutoComplete.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.CompanyTrades:
					{
						var tmpScreen = new CompanyTrades.CompanyTradesScreen();
						// The child's Deactivate event is wired to two of the child's own leave
						// handlers when it is hosted here.
						tmpScreen.Deactivate += tmpScreen.PnlFilter_Leave;
						tmpScreen.Deactivate += tmpScreen.HistoricalTrades_Leave;
						tmpScreen._AutoCompleteTextBox.Visible = false;
						tmpScreen._AutoCompleteSeprator.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					// The three trade summary types use the same screen class and differ only in
					// CompanyTradeSummaryType, so UpdateScreenSymbol handles them in one case.
					case MyScreen_AvailableWindows.CompanyTradeSummaryAbove1750:
					{
						var tmpScreen = new CompanyTradeSummary.CompanyTradeSummaryScreen();
						tmpScreen.Deactivate += tmpScreen.CtrlHistoricalTrades_Leave;
						tmpScreen.CompanyTradeSummaryType = CompanyTradeSummary_Type.Above1750;
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpScreen.SeparatorAutoComplete.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.CompanyTradeSummaryBelow1750:
					{
						var tmpScreen = new CompanyTradeSummary.CompanyTradeSummaryScreen();
						tmpScreen.Deactivate += tmpScreen.CtrlHistoricalTrades_Leave;
						tmpScreen.CompanyTradeSummaryType = CompanyTradeSummary_Type.Below1750;
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpScreen.SeparatorAutoComplete.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.CompanyTradeSummaryUnknown:
					{
						var tmpScreen = new CompanyTradeSummary.CompanyTradeSummaryScreen();
						tmpScreen.Deactivate += tmpScreen.CtrlHistoricalTrades_Leave;
						tmpScreen.CompanyTradeSummaryType = CompanyTradeSummary_Type.Unknown;
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpScreen.SeparatorAutoComplete.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.InstantLiquidityAbove1750:
					{
						var tmpScreen = new InstantLiquidity.InstantLiquidityScreen();
						tmpScreen.InstantLiquidityType = InstantLiquidity_Type.Above1750;
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpScreen.SepratorAutoComplete.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.InstantLiquidityBelow1750:
					{
						var tmpScreen = new InstantLiquidity.InstantLiquidityScreen();
						tmpScreen.InstantLiquidityType = InstantLiquidity_Type.Below1750;
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpScreen.SepratorAutoComplete.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.HistoricalLiquidity:
					{
						var tmpScreen = new HistoricalLiquidity.HistoricalLiquidityScreen();
						tmpScreen._AutoCompleteTextBox.Visible = false;
						tmpScreen._AutoCompleteSeparator.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					case MyScreen_AvailableWindows.CompanyAnnouncements:
					{
						var tmpScreen = new CompanyAnnouncements.CompanyAnnouncementsScreen();
						tmpScreen.AutoCompleteTextBox.Visible = false;
						tmpContent = tmpScreen;
						break;
					}
					default:
					{
						return null;
					}
				}
				// A Form must stop being top-level before it can be added to another control's
				// Controls collection, which LoadDesign does with the returned screen. It is then
				// shown borderless, filling its panel.
				tmpContent.TopLevel = false;
				tmpContent.Dock = DockStyle.Fill;
				tmpContent.FormBorderStyle = FormBorderStyle.None;
				tmpContent.BackColor = tmpContent.BackColor;
				tmpContent.Show();
				return tmpContent;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			return null;
		}

		/// <summary>
		/// Copies the host toolbar's height to each child's toolbar and hides the child toolbars
		/// when that height is 1 or less. Nothing happens while slot one is null.
		/// </summary>
		private void CustomAutoHideToolbar1_SizeChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (_content1 != null)
				{
					bool isVisible = this._CustomAutoHideToolbar.Height > 1;
					if (_content1 != null)
					{
						_content1.Toolbar.Height = this._CustomAutoHideToolbar.Height;
						_content1.Toolbar.Visible = isVisible;
					}
					if (_content2 != null)
					{
						_content2.Toolbar.Height = this._CustomAutoHideToolbar.Height;
						_content2.Toolbar.Visible = isVisible;
					}
					if (_content3 != null)
					{
						_content3.Toolbar.Height = this._CustomAutoHideToolbar.Height;
						_content3.Toolbar.Visible = isVisible;
					}
					if (_content4 != null)
					{
						_content4.Toolbar.Height = this._CustomAutoHideToolbar.Height;
						_content4.Toolbar.Visible = isVisible;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Printing has no body here, and NeedToShowPrintOptions returns false for this screen.
		/// </summary>
		public void PrintScreen()
		{

		}

		public void PrintPreviewScreen()
		{

		}

		/// <summary>
		/// Passes the market-open reset on to each existing child.
		/// </summary>
		void IScreen.OnMarketOpenReset(string marketAbrv)
		{
			if (!(_content1 == null))
			{
				OnMarketOpenReset(marketAbrv, _content1);
			}
			if (!(_content2 == null))
			{
				OnMarketOpenReset(marketAbrv, _content2);
			}
			if (!(_content3 == null))
			{
				OnMarketOpenReset(marketAbrv, _content3);
			}
			if (!(_content4 == null))
			{
				OnMarketOpenReset(marketAbrv, _content4);
			}
		}

		public void NotesUpdated(string symbol)
		{

		}

		/// <summary>
		/// Sends the current symbol to the children again. With an empty symbol, it only refreshes
		/// the window title.
		/// </summary>
		public void Reset()
		{
			this.UpdateData(CompanySymbol);
		}

		public string GetActiveSymbol()
		{
			return CompanySymbol;
		}

		/// <summary>
		/// Goes through the CompanySymbol setter, so the search box also shows the linked symbol.
		/// </summary>
		public void UpdateAutoLinkScreen(string symbol)
		{
			CompanySymbol = symbol;
		}

		/// <summary>
		/// An empty symbol changes nothing except the title, which the finally block refreshes in
		/// every case. Otherwise each slot is updated according to the type recorded for it in the
		/// properties, so the slot type and the actual child class must agree.
		/// </summary>
		private void UpdateData(string newSymbol)
		{
			try
			{
				if (newSymbol != "")
				{
					_companySymbol = newSymbol;

					if (!(_content1 == null))
					{
						UpdateScreenSymbol(ref _content1, _clsMyScreenProperties.MyScreenType1, newSymbol);
					}
					if (!(_content2 == null))
					{
						UpdateScreenSymbol(ref _content2, _clsMyScreenProperties.MyScreenType2, newSymbol);
					}
					if (!(_content3 == null))
					{
						UpdateScreenSymbol(ref _content3, _clsMyScreenProperties.MyScreenType3, newSymbol);
					}
					if (!(_content4 == null))
					{
						UpdateScreenSymbol(ref _content4, _clsMyScreenProperties.MyScreenType4, newSymbol);
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				UpdateWindowTitle();
			}
		}

		/// <summary>
		/// The cast must match the child class that CreateInstance created for this type. A
		/// mismatch throws here, is logged, and leaves the other slots to be updated normally.
		/// Chart also reloads its data after the symbol is set. Announcements take the value
		/// through Symbol rather than CompanySymbol.
		/// </summary>
		private void UpdateScreenSymbol(ref TCDockContent tmpContent, MyScreen_AvailableWindows contentType, string symbol)
		{
			try
			{
				switch (contentType)
				{
					case MyScreen_AvailableWindows.DetailedQuote:
					{
						((DetailedQuote.DetailedQuoteScreen)tmpContent).CompanySymbol = symbol;
						break;
					}
					case MyScreen_AvailableWindows.Chart:
					{
						((Chart.ChartLiveScreen)tmpContent).CompanySymbol = symbol;
						((Chart.ChartLiveScreen)tmpContent).UpdateChartData();
						break;
					}
					case MyScreen_AvailableWindows.MarketDepthByPrice:
					{
						((MarketDepth.MarketDepthByPriceScreen)tmpContent).CompanySymbol = symbol;
						break;
					}
					case MyScreen_AvailableWindows.MarketDepthByOrder:
					{
						((MarketDepth.MarketDepthByOrderScreen)tmpContent).CompanySymbol = symbol;
						break;
					}
					case MyScreen_AvailableWindows.CompanyTrades:
					{
						((CompanyTrades.CompanyTradesScreen)tmpContent).CompanySymbol = symbol;
						break;
					}
					case MyScreen_AvailableWindows.CompanyTradeSummaryAbove1750:
					case MyScreen_AvailableWindows.CompanyTradeSummaryBelow1750:
					case MyScreen_AvailableWindows.CompanyTradeSummaryUnknown:
					{
						((CompanyTradeSummary.CompanyTradeSummaryScreen)tmpContent).CompanySymbol = symbol;
						break;
					}
					case MyScreen_AvailableWindows.InstantLiquidityAbove1750:
					case MyScreen_AvailableWindows.InstantLiquidityBelow1750:
					{
						((InstantLiquidity.InstantLiquidityScreen)tmpContent).CompanySymbol = symbol;
						break;
					}
					case MyScreen_AvailableWindows.HistoricalLiquidity:
					{
						((HistoricalLiquidity.HistoricalLiquidityScreen)tmpContent).CompanySymbol = symbol;
						break;
					}
					case MyScreen_AvailableWindows.CompanyAnnouncements:
					{
						((CompanyAnnouncements.CompanyAnnouncementsScreen)tmpContent).Symbol = symbol;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Only children that implement IScreen receive the call. Each child's exception is logged
		/// here, so the remaining children are still reset.
		/// </summary>
		private void OnMarketOpenReset(string marketAbrv, TCDockContent tmpContent)
		{
			try
			{
				if (tmpContent is IScreen)
				{
					((IScreen)tmpContent).OnMarketOpenReset(marketAbrv);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		public override bool NeedToShowPrintOptions()
		{
			return false;
		}

		public override bool ShowCloneScreenOption()
		{
			return true;
		}

		/// <summary>
		/// An unauthorized feature shows a message, while a refused open limit returns silently.
		/// The Properties getter refreshes the shared object with the live splitters and child
		/// state, and the clone gives the new window its own copy. The new screen first builds its
		/// default layout in its constructor. Setting Properties then closes that layout and
		/// rebuilds it from the copy before the window is opened floating, with auto-link set to
		/// white.
		/// </summary>
		public override void CloneScreen()
		{
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!(Common.AuthorizationService.Instance.IsAuthorized(FeatureType.F_MyScreen, out unAuthorizedFeatureReason)))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.F_MyScreen, this, unAuthorizedFeatureReason);
				return;
			}
			if (!(DockableScreensService.Instance.IsAllowToOpenScreen(Type)))
			{
				return;
			}
			var tmpMyScreenProperties = (clsMyScreenProperties)clsPropertiesReadWrite.CloneProperties(Properties);
			var form = new MyScreenScreen();
			form.AutoLink = AutoLinkColor.White;
			form.Properties = tmpMyScreenProperties;
			OpenDockableWindow(form, DockState.Float);
		}
		#endregion
	}
}
