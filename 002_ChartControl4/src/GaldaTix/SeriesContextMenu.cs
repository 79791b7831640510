/*
 * Context menu for one chart series: the user can change its colours, line width, dash style,
 * render shape and volume bar width, or ask the owner to open the builder, open properties or
 * remove the series. The constructor creates every item, and BuildSeriesContextMenu wires them
 * once. Each later Show call binds the menu to a FormulaData, refreshes checks, enabled states and
 * visibility through LoadValues, and then pops the menu up. The style handlers write straight into
 * the bound FormulaData, ask ChartWinControl1 to redraw and raise PropertieValueChanged, while the
 * builder, properties and remove items only raise events for the owner. Nested item classes size
 * and draw image-only entries and host the colour pickers.
 */
using System;

using System.Collections.Generic;


using System.Drawing;

using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLib;

using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using System.Drawing.Drawing2D;
using ObtaRia;
using Common.ServerLogger;
using Common;

namespace ChartControl4.GaldaTix
{


    /// <summary>
    /// One instance is reused for many series. Show must run before any item handler fires, because
    /// every handler and LoadValues read the FormulaData that Show stores.
    /// </summary>
    public class SeriesContextMenu : InternalFlatContextMenu
    {

        #region Members

        /// <summary>
        /// LoadValues compares this against the upper-cased FullName of the parent formula, so
        /// "locked_formula" in any casing also disables the Properties item.
        /// </summary>
        private const string PropertiesDisabledFormulaName = "LOCKED_FORMULA";

        /// <summary>
        /// These four backing fields are invoked directly by the click handlers, each behind a null
        /// check so that no subscriber means no call.
        /// </summary>
        private EventHandler _PropertieValueChanged;
        private EventHandler _OpenBuilderRequestedEvent;
        private EventHandler _OpenPropertiesRequested;
        private EventHandler _RemoveSeriesRequested;
        /// <summary>
        /// Holds the series bound by the latest Show call. It stays null until then, and the
        /// handlers modify this object in place rather than a copy held by the menu.
        /// </summary>
        private FormulaData _FormulaData;
        /// <summary>
        /// Show overwrites this index on every call; the public setter can change it between calls.
        /// </summary>
        private int _FormulaIndex;
        /// <summary>
        /// Holds the name passed to Show. Show compares it with the company and index series names,
        /// and LoadValues and LineShape_Choosed search it for high, low and line-break text when
        /// picking render types.
        /// </summary>
        private string _IndicatorName;
        /// <summary>
        /// Used to reach ChartWinControl1 for redraw requests and the data source manager for the
        /// secured-formula check in LoadValues.
        /// </summary>
        private TickerChartChartControl _ChartControl;
        private FlatContextMenuSubItem ColorMenu;
        private FlatColorContextItem ColorUp_ContextMenu;
        /// <summary>
        /// Colour picker control hosted inside the ColorUp_ContextMenu drop-down. Its ColorSelected
        /// event drives ColorUp_Clicked, and LoadValues loads the current up colour into it.
        /// </summary>
        private ColorMenuStripItem _ColorUp;
        private FlatColorContextItem ColorDown_ContextMenu;
        private ColorMenuStripItem _ColorDown;
        /// <summary>
        /// Acts as a toggle for SameColor. Its image is the tick while SameColor is set and null
        /// otherwise, so the image itself is the check mark.
        /// </summary>
        private FlatContextMenuSubItem ColorSame_ContextMenu;
        private FlatSmallContextSubMenuItem FormulaLineSizeMenu;
        /// <summary>
        /// Tags 1 to 4 are boxed ints that LineSize_Choosed casts straight back to the line width.
        /// </summary>
        private FlatImagedContextSubMenuItem FormulaLineSizeMenu1;
        private FlatImagedContextSubMenuItem FormulaLineSizeMenu2;
        private FlatImagedContextSubMenuItem FormulaLineSizeMenu3;
        private FlatImagedContextSubMenuItem FormulaLineSizeMenu4;
        private FlatSmallContextSubMenuItem FormulaLineStyleMenu;
        /// <summary>
        /// Tags are DashStyle values, cast back by LineStyle_Choosed and matched by LoadValues.
        /// </summary>
        private FlatImagedContextSubMenuItem FormulaLineStyleMenu1;
        private FlatImagedContextSubMenuItem FormulaLineStyleMenu2;
        private FlatImagedContextSubMenuItem FormulaLineStyleMenu3;
        private FlatImagedContextSubMenuItem FormulaLineStyleMenu4;
        private FlatImagedContextSubMenuItem FormulaLineStyleMenu5;
        private FlatSmallContextSubMenuItem FormulaLineShapeMenu;
        /// <summary>
        /// Tags are FormulaRenderType values, and LineShape_Choosed translates some of them before
        /// storing them on the series.
        /// </summary>
        private FlatImagedContextSubMenuItem FormulaLineRenderMenu1;
        private FlatImagedContextSubMenuItem FormulaLineRenderMenu2;
        private FlatImagedContextSubMenuItem FormulaLineRenderMenu3;
        private FlatImagedContextSubMenuItem FormulaLineRenderMenu4;
        private FlatImagedContextSubMenuItem FormulaLineRenderMenu5;
        private FlatImagedContextSubMenuItem FormulaLineRenderMenu6;
        private FlatImagedContextSubMenuItem FormulaLineRenderMenu7;
        private FlatSmallContextSubMenuItem FormulaVolumeMenu;
        /// <summary>
        /// Tags are StickRenderType values: Barchart for thin, CandlestickAmerican for regular,
        /// Candlestick for wide.
        /// </summary>
        private FlatContextMenuSubItem VolumeBarSize_ThinItem;
        private FlatContextMenuSubItem VolumeBarSize_RegularItem;
        private FlatContextMenuSubItem VolumeBarSize_WideItem;
        private FlatMenuStripSeparator Separator;
        private FlatContextMenuSubItem RemoveFormula_ContextMenu;
        private FlatContextMenuSubItem FormulaBuilder_ContextMenu;
        private FlatMenuStripSeparator Separator2;
        private FlatContextMenuSubItem PropertiesMenu;

        /// <summary>
        /// Raised after a colour or style change has been written to the bound FormulaData and a
        /// redraw requested, so subscribers can persist or refresh the change.
        /// </summary>
        public event EventHandler PropertieValueChanged
        {
            add
            {
                _PropertieValueChanged = (EventHandler)System.Delegate.Combine(_PropertieValueChanged, value);
            }
            remove
            {
                _PropertieValueChanged = (EventHandler)System.Delegate.Remove(_PropertieValueChanged, value);
            }
        }


        /// <summary>
        /// The add and remove accessors retry CompareExchange until no other thread has replaced
        /// the delegate between the read and the swap. The other three events assign the combined
        /// delegate directly, without this guard.
        /// </summary>
        public event EventHandler OpenBuilderRequestedEvent
        {
            add
            {
                System.EventHandler eventHandler = _OpenBuilderRequestedEvent;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref _OpenBuilderRequestedEvent, (System.EventHandler)System.Delegate.Combine(eventHandler2, value), eventHandler);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                System.EventHandler eventHandler = _OpenBuilderRequestedEvent;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref _OpenBuilderRequestedEvent, (System.EventHandler)System.Delegate.Remove(eventHandler2, value), eventHandler);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public event EventHandler OpenPropertiesRequested
        {
            add
            {
                _OpenPropertiesRequested = (EventHandler)System.Delegate.Combine(_OpenPropertiesRequested, value);
            }
            remove
            {
                _OpenPropertiesRequested = (EventHandler)System.Delegate.Remove(_OpenPropertiesRequested, value);
            }
        }

        public event EventHandler RemoveSeriesRequested
        {
            add
            {
                _RemoveSeriesRequested = (EventHandler)System.Delegate.Combine(_RemoveSeriesRequested, value);
            }
            remove
            {
                _RemoveSeriesRequested = (EventHandler)System.Delegate.Remove(_RemoveSeriesRequested, value);
            }
        }
        /// <summary>
        /// Read-only from outside; only Show replaces it.
        /// </summary>
        public FormulaData FormulaData
        {
            get
            {
                return _FormulaData;
            }
        }
        public int FormulaIndex
        {
            get
            {
                return _FormulaIndex;
            }
            set
            {
                _FormulaIndex = value;
            }
        }
        /// <summary>
        /// Read-only from outside; only Show replaces it.
        /// </summary>
        public string IndicatorName
        {
            get
            {
                return _IndicatorName;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates every item first, so that BuildSeriesContextMenu can configure and nest them.
        /// The chart control must be stored before any handler runs, because each style handler
        /// calls its ChartWinControl1.NeedRedraw.
        /// </summary>
        public SeriesContextMenu(TickerChartChartControl chartControl)
        {
           
            ColorMenu = new FlatContextMenuSubItem();
			
            ColorUp_ContextMenu = new FlatColorContextItem();
            _ColorUp = new ColorMenuStripItem();
            ColorDown_ContextMenu = new FlatColorContextItem();
            _ColorDown = new ColorMenuStripItem();
            ColorSame_ContextMenu = new FlatContextMenuSubItem();
            FormulaLineSizeMenu = new FlatSmallContextSubMenuItem();
            FormulaLineSizeMenu1 = new FlatImagedContextSubMenuItem();
            FormulaLineSizeMenu2 = new FlatImagedContextSubMenuItem();
            FormulaLineSizeMenu3 = new FlatImagedContextSubMenuItem();
            FormulaLineSizeMenu4 = new FlatImagedContextSubMenuItem();
            FormulaLineStyleMenu = new FlatSmallContextSubMenuItem();
            FormulaLineStyleMenu1 = new FlatImagedContextSubMenuItem();
            FormulaLineStyleMenu2 = new FlatImagedContextSubMenuItem();
            FormulaLineStyleMenu3 = new FlatImagedContextSubMenuItem();
            FormulaLineStyleMenu4 = new FlatImagedContextSubMenuItem();
            FormulaLineStyleMenu5 = new FlatImagedContextSubMenuItem();
            FormulaLineShapeMenu = new FlatSmallContextSubMenuItem();
            FormulaLineRenderMenu1 = new FlatImagedContextSubMenuItem();
            FormulaLineRenderMenu2 = new FlatImagedContextSubMenuItem();
            FormulaLineRenderMenu3 = new FlatImagedContextSubMenuItem();
            FormulaLineRenderMenu4 = new FlatImagedContextSubMenuItem();
            FormulaLineRenderMenu5 = new FlatImagedContextSubMenuItem();
            FormulaLineRenderMenu6 = new FlatImagedContextSubMenuItem();
            FormulaLineRenderMenu7 = new FlatImagedContextSubMenuItem();
            FormulaVolumeMenu = new FlatSmallContextSubMenuItem();
            VolumeBarSize_ThinItem = new FlatContextMenuSubItem();
            VolumeBarSize_RegularItem = new FlatContextMenuSubItem();
            VolumeBarSize_WideItem = new FlatContextMenuSubItem();
            Separator = new FlatMenuStripSeparator();
            FormulaBuilder_ContextMenu = new FlatContextMenuSubItem();
            RemoveFormula_ContextMenu = new FlatContextMenuSubItem();
            Separator2 = new FlatMenuStripSeparator();
            PropertiesMenu = new FlatContextMenuSubItem();

            this._ChartControl = chartControl;

            BuildSeriesContextMenu();

        }

        #endregion

        #region Building Menu

        /// <summary>
        /// Configures each submenu's header and children before adding the children, then adds the
        /// top-level entries in display order. Runs once from the constructor, so the event
        /// handlers are attached exactly once.
        /// </summary>
        private void BuildSeriesContextMenu()
        {

            //Color menu
            SetupMenuItem(ColorMenu, FormTextLocalizer.ArabizingFormText("Color", 1), ObtaRia.Main.CurrentTheme.ChartSeries_ContextMenu_ColorImage, "ColorMenu", null);
            SetupMenuItem(ColorUp_ContextMenu, FormTextLocalizer.ArabizingFormText("Up_Color", 7), ObtaRia.Main.CurrentTheme.ChartSeries_ContextMenu_UpColorImage, "ColorMenu_UpColor_Item", null);


            // Subscribed before the picker is wrapped in its host, so the hosted control already
            // carries the handler when it is first shown.
            _ColorUp.ColorSelected += ColorUp_Clicked;
            CreateColorItemHost(_ColorUp, ColorUp_ContextMenu);

            SetupMenuItem(ColorDown_ContextMenu, FormTextLocalizer.ArabizingFormText("Down_color", 8), ObtaRia.Main.CurrentTheme.ChartSeries_ContextMenu_DownColorImage, "ColorMenu_DownColor_Item", null);
            _ColorDown.ColorSelected += ColorDown_Clicked;
            CreateColorItemHost(_ColorDown, ColorDown_ContextMenu);

            // Unlike the up and down items, this one gets a click handler and no image;
            // ColorSame_Clicked and LoadValues set its image later.
            SetupMenuItem(ColorSame_ContextMenu, FormTextLocalizer.ArabizingFormText("Color_Same", 9), null, "ColorSame", ColorSame_Clicked);

            ColorMenu.MenuItems.Add(ColorUp_ContextMenu);
            ColorMenu.MenuItems.Add(ColorDown_ContextMenu);
            ColorMenu.MenuItems.Add(ColorSame_ContextMenu);

            //Line size menu
            SetupMenuItem(FormulaLineSizeMenu, FormTextLocalizer.ArabizingFormText("Line_Size", 2), ObtaRia.Main.CurrentTheme.ChartSeries_ContextMenu_LineSizeImage, null, null);
            // Text is empty because FlatImagedContextSubMenuItem.DrawMenuItem paints only the
            // image. The int tags 1 to 4 are the widths written on click.
            SetupMenuItem(FormulaLineSizeMenu1, "", ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX1, 1, LineSize_Choosed);
            SetupMenuItem(FormulaLineSizeMenu2, "", ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX2, 2, LineSize_Choosed);
            SetupMenuItem(FormulaLineSizeMenu3, "", ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX3, 3, LineSize_Choosed);
            SetupMenuItem(FormulaLineSizeMenu4, "", ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX4, 4, LineSize_Choosed);

            FormulaLineSizeMenu.MenuItems.Add(FormulaLineSizeMenu1);
            FormulaLineSizeMenu.MenuItems.Add(FormulaLineSizeMenu2);
            FormulaLineSizeMenu.MenuItems.Add(FormulaLineSizeMenu3);
            FormulaLineSizeMenu.MenuItems.Add(FormulaLineSizeMenu4);

            //Line style menu
            SetupMenuItem(FormulaLineStyleMenu, FormTextLocalizer.ArabizingFormText("Line_Style", 3), ObtaRia.Main.CurrentTheme.ChartSeries_ContextMenu_LineStyleImage, null, null);
            // Text is null or empty here; these entries show only their pictures. Each DashStyle
            // tag is the style written on click.
            SetupMenuItem(FormulaLineStyleMenu1, null, ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleSolid, DashStyle.Solid, LineStyle_Choosed);
            SetupMenuItem(FormulaLineStyleMenu2, null, ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashed, DashStyle.Dash, LineStyle_Choosed);
            SetupMenuItem(FormulaLineStyleMenu3, null, ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDoted, DashStyle.Dot, LineStyle_Choosed);
            SetupMenuItem(FormulaLineStyleMenu4, "", ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDot, DashStyle.DashDot, LineStyle_Choosed);
            SetupMenuItem(FormulaLineStyleMenu5, "", ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDotDot, DashStyle.DashDotDot, LineStyle_Choosed);

            FormulaLineStyleMenu.MenuItems.Add(FormulaLineStyleMenu1);
            FormulaLineStyleMenu.MenuItems.Add(FormulaLineStyleMenu2);
            FormulaLineStyleMenu.MenuItems.Add(FormulaLineStyleMenu3);
            FormulaLineStyleMenu.MenuItems.Add(FormulaLineStyleMenu4);
            FormulaLineStyleMenu.MenuItems.Add(FormulaLineStyleMenu5);

            //Line shape menu
            SetupMenuItem(FormulaLineShapeMenu, FormTextLocalizer.ArabizingFormText("LineShape", 4), ObtaRia.Main.CurrentTheme.ChartSeries_ContextMenu_LineShapeImage, null, null);
            // Line2 and Line2P are not stored as given: LineShape_Choosed turns both into Point
            // with different dot settings, and it may turn LineSlice2 into Line.
            SetupMenuItem(FormulaLineRenderMenu1, "", ObtaRia.Main.CurrentTheme.Chart_Indicators_Formula_Render_LineLine, FormulaRenderType.Line2, LineShape_Choosed);
            SetupMenuItem(FormulaLineRenderMenu2, "", ObtaRia.Main.CurrentTheme.Chart_Indicators_Formula_Render_LineDots, FormulaRenderType.Line2P, LineShape_Choosed);
            SetupMenuItem(FormulaLineRenderMenu3, "", ObtaRia.Main.CurrentTheme.Chart_Indicators_Formula_Render_LineSlice, FormulaRenderType.LineSlice2, LineShape_Choosed);
            SetupMenuItem(FormulaLineRenderMenu4, "", ObtaRia.Main.CurrentTheme.Chart_Indicators_Formula_Render_LineSolid, FormulaRenderType.LineSolid2, LineShape_Choosed);
            SetupMenuItem(FormulaLineRenderMenu5, "", ObtaRia.Main.CurrentTheme.Chart_Indicators_Formula_Render_HollowCircle, FormulaRenderType.HollowCircle, LineShape_Choosed);
            SetupMenuItem(FormulaLineRenderMenu6, "", ObtaRia.Main.CurrentTheme.Chart_Indicators_Formula_Render_StepLine, FormulaRenderType.LineStep, LineShape_Choosed);
            SetupMenuItem(FormulaLineRenderMenu7, "", ObtaRia.Main.CurrentTheme.Chart_Indicators_Formula_Render_StepLineWithDiamonds, FormulaRenderType.LineStepEx, LineShape_Choosed);

            FormulaLineShapeMenu.MenuItems.Add(FormulaLineRenderMenu1);
            FormulaLineShapeMenu.MenuItems.Add(FormulaLineRenderMenu2);
            FormulaLineShapeMenu.MenuItems.Add(FormulaLineRenderMenu3);
            FormulaLineShapeMenu.MenuItems.Add(FormulaLineRenderMenu4);
            FormulaLineShapeMenu.MenuItems.Add(FormulaLineRenderMenu5);
            FormulaLineShapeMenu.MenuItems.Add(FormulaLineRenderMenu6);
            FormulaLineShapeMenu.MenuItems.Add(FormulaLineRenderMenu7);

            //Line volume menu
            SetupMenuItem(FormulaVolumeMenu, FormTextLocalizer.ArabizingFormText("BarSize", 10), ObtaRia.Main.CurrentTheme.ChartSeries_ContextMenu_LineShapeImage, null, null);
            // The three bar widths reuse stick render types as tags: thin is Barchart, regular is
            // CandlestickAmerican and wide is Candlestick.
            SetupMenuItem(VolumeBarSize_ThinItem, FormTextLocalizer.ArabizingFormText("ST_Thin", 11), null, StickRenderType.Barchart, VolBarSize_Choosed);
            SetupMenuItem(VolumeBarSize_RegularItem, FormTextLocalizer.ArabizingFormText("ST_Regular", 13), null, StickRenderType.CandlestickAmerican, VolBarSize_Choosed);
            SetupMenuItem(VolumeBarSize_WideItem, FormTextLocalizer.ArabizingFormText("ST_Wide", 12), null, StickRenderType.Candlestick, VolBarSize_Choosed);

            FormulaVolumeMenu.MenuItems.Add(VolumeBarSize_ThinItem);
            FormulaVolumeMenu.MenuItems.Add(VolumeBarSize_RegularItem);
            FormulaVolumeMenu.MenuItems.Add(VolumeBarSize_WideItem);

            //lower menu
            SetupMenuItem(PropertiesMenu, FormTextLocalizer.ArabizingFormText("Properties", 5), ObtaRia.Main.CurrentTheme.ChartSeries_ContextMenu_PropertiesImage, 1, Properties_Clicked);
            SetupMenuItem(FormulaBuilder_ContextMenu, FormTextLocalizer.ArabizingFormText("Formula_Builder", 14), ObtaRia.Main.CurrentTheme.IndicatorBuilder_Icon, 1, Formula_Clicked);
            SetupMenuItem(RemoveFormula_ContextMenu, FormTextLocalizer.ArabizingFormText("Remove", 6), ObtaRia.Main.CurrentTheme.ChartSeries_ContextMenu_RemoveImage, 1, Remove_Clicked);


            //build main
            Items.Add(ColorMenu);
            Items.Add(FormulaLineSizeMenu);
            Items.Add(FormulaLineStyleMenu);
            Items.Add(FormulaLineShapeMenu);
            Items.Add(FormulaVolumeMenu);
            Items.Add(Separator);
            Items.Add(FormulaBuilder_ContextMenu);
            Items.Add(PropertiesMenu);
            Items.Add(Separator2);
            Items.Add(RemoveFormula_ContextMenu);

            // Arabic mode mirrors the whole menu, including its submenus.
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
            }
        }

        /// <summary>
        /// Wraps a colour picker control in a ToolStripControlHost and adds it to the owner's
        /// drop-down, so the picker itself appears when the item opens. Zero padding and margins on
        /// the control, the host and the drop-down let the picker fill the drop-down edge to edge.
        /// </summary>
        private void CreateColorItemHost(ColorMenuStripItem item, FlatContextMenuSubItem owner)
        {
            item.BackColor = Color.White;
            item.Padding = new Padding(0);
            item.Margin = new Padding(0);

            ToolStripControlHost itemHostUpColor = new ToolStripControlHost(item);
            itemHostUpColor.Margin = new Padding(0);
            owner.MenuItems.Add(itemHostUpColor);
            owner.DropDown.Padding = new Padding(0);

        }

        /// <summary>
        /// Applies the theme text colours, font and the same image for normal and hover states. The
        /// tag and click handler are optional.
        /// </summary>
        public void SetupMenuItem(FlatContextMenuSubItem item, string itemText, Image img, object pTag, EventHandler eventH)
        {

            try
            {

                item.ItemText = itemText;

                item.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                item.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                item.ItemImage = img;
                item.ItemHoverImage = img;

                // A null tag leaves any existing Tag in place rather than clearing it.
                if (pTag != null) { item.Tag = pTag; }
                // Handlers are appended, so calling this twice on one item makes each click run
                // the handler twice.
                if (eventH != null) { item.Click += eventH; }
            }

            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so an item may be left partly set up while
                // menu construction still finishes.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Binds the menu to a series and then shows it. The formula must not be null even for
        /// company or index series, because LoadValues reads it before the series check.
        /// </summary>
        public void Show(Point screenLocation, FormulaData formula, int formulaIndex, string indicatorName)
        {

            this._FormulaData = formula;
            this._FormulaIndex = formulaIndex;
            this._IndicatorName = indicatorName;


            // Visibility is reset on every call because the instance is reused: the previous
            // series may have hidden these items.
            ColorMenu.Visible = true;
            FormulaLineSizeMenu.Visible = true;
            FormulaLineStyleMenu.Visible = true;
            FormulaLineShapeMenu.Visible = true;
            FormulaVolumeMenu.Visible = true;
            Separator.Visible = true;
            FormulaBuilder_ContextMenu.Visible = true;


            // LoadValues runs before the series-specific rules, so the hiding below overrides the
            // builder visibility that LoadValues computes.
            LoadValues();


            // The main company and index series keep only Properties, the second separator and
            // Remove.
            if (indicatorName == ChartControl4Resources.CompanySeries || indicatorName == ChartControl4Resources.IndexSeries)
            {
                ColorMenu.Visible = false;
                FormulaLineSizeMenu.Visible = false;
                FormulaLineStyleMenu.Visible = false;
                FormulaLineShapeMenu.Visible = false;
                FormulaVolumeMenu.Visible = false;
                Separator.Visible = false;
                FormulaBuilder_ContextMenu.Visible = false;
            }
            else
            {
                // Size and style are disabled for Line, LineSlice2, LineSolid2, LineSolid,
                // HollowCircle and round-dot Point. For example, a Point series with no dot keeps
                // both enabled, while the same series with RoundDot disables them.
                if (formula.RenderType == FormulaRenderType.Line || formula.RenderType == FormulaRenderType.LineSlice2 ||
                    formula.RenderType == FormulaRenderType.LineSolid2 || formula.RenderType == FormulaRenderType.LineSolid ||
                    (formula.RenderType == FormulaRenderType.Point && formula.Dot == FormulaDot.RoundDot) || formula.RenderType == FormulaRenderType.HollowCircle)
                {
                    FormulaLineSizeMenu.Enabled = false;
                    FormulaLineStyleMenu.Enabled = false;
                }
                else
                {
                    FormulaLineSizeMenu.Enabled = true;
                    FormulaLineStyleMenu.Enabled = true;
                }

                // The bar-width menu appears only for Line and LineSlice2. For example, a
                // LineSolid2 series hides it even though the reset above made it visible.
                if (formula.RenderType != FormulaRenderType.Line && formula.RenderType != FormulaRenderType.LineSlice2)
                {
                    FormulaVolumeMenu.Visible = false;
                }
                else
                {
                    FormulaVolumeMenu.Visible = true;
                }
            }

            // Pops up at the given screen point after every check and visibility has been set.
            base.Show(screenLocation);
        }



        #endregion
     
        #region Control Events

        /// <summary>
        /// Copies the bound series' current settings into the item checks, images and enabled
        /// states. Only Show calls it, so _FormulaData is already set.
        /// </summary>
        private void LoadValues()
        {

            //update line size check items
            foreach (ToolStripItem item in FormulaLineSizeMenu.DropDownItems)
            {
                // Every entry under the size and style menus must be a
                // FlatImagedContextSubMenuItem, or this cast throws.
                FlatImagedContextSubMenuItem i = (FlatImagedContextSubMenuItem)item;
                // An item is checked when its tag equals the current width. For example, a
                // LineWidth of 3 checks only the third entry.
                i.Checked = item.Tag.Equals(_FormulaData.LineWidth);
            }

            //update line style check items
            foreach (ToolStripItem item in FormulaLineStyleMenu.DropDownItems)
            {
                FlatImagedContextSubMenuItem i = (FlatImagedContextSubMenuItem)item;
                // The same matching applies to DashStyle; for example, Dash checks only the second
                // entry.
                i.Checked = item.Tag.Equals(_FormulaData.DashStyle);
            }

            //update line type check
            if (_FormulaData.RenderType == FormulaRenderType.Point || _FormulaData.RenderType == FormulaRenderType.LineSlice2 ||
                _FormulaData.RenderType == FormulaRenderType.LineSolid2 || _FormulaData.RenderType == FormulaRenderType.Line ||
                _FormulaData.RenderType == FormulaRenderType.HollowCircle || _FormulaData.RenderType == FormulaRenderType.LineStep ||
                _FormulaData.RenderType == FormulaRenderType.LineStepEx)
            {
                // Only the first four shape entries get their checks set here. Point without
                // RoundDot maps back to the plain line entry and Point with RoundDot to the dotted
                // entry, which reverses the translation done in LineShape_Choosed.
                FormulaLineRenderMenu1.Checked = _FormulaData.RenderType.Equals(FormulaRenderType.Point) && !(_FormulaData.Dot == FormulaDot.RoundDot); //just line
                FormulaLineRenderMenu2.Checked = _FormulaData.RenderType.Equals(FormulaRenderType.Point) && _FormulaData.Dot.Equals(FormulaDot.RoundDot); //just dot
                // A plain Line counts as the slice shape only when the name lacks " High" and "
                // Low", case-sensitive and with a leading space. For example, "MA" checks the
                // third entry but "MA High" does not.
                FormulaLineRenderMenu3.Checked = _FormulaData.RenderType.Equals(FormulaRenderType.LineSlice2) || (_FormulaData.RenderType.Equals(FormulaRenderType.Line) && _IndicatorName.IndexOf(" High") == -1 && _IndicatorName.IndexOf(" Low") == -1); //high low type
                FormulaLineRenderMenu4.Checked = _FormulaData.RenderType.Equals(FormulaRenderType.LineSolid2);

                // The shape submenu is usable only for the seven render types listed in the
                // condition above; any other type disables it.
                FormulaLineShapeMenu.Enabled = true;
            }
            else
            {
                FormulaLineShapeMenu.Enabled = false;
            }

            // Disables Properties for the locked formula name and enables it for all others, so a
            // value left over from an earlier Show never carries across.
            if (_FormulaData.ParentFormula.FullName.ToUpper() == PropertiesDisabledFormulaName)
            {
                PropertiesMenu.Enabled = false;
            }
            else
            {
                PropertiesMenu.Enabled = true;
            }

            // The builder item is shown only when the data source does not report the formula as a
            // secured ZenraNix formula and its CreateName starts with a lower-case "f";
            // StartsWith here is culture-sensitive and case-sensitive.
            FormulaBuilder_ContextMenu.Visible = !_ChartControl.TickerChartControl_Data.DataSourceManager.IsSecuredZenraNixFormula(_FormulaData.ParentFormula.LegendName) && _FormulaData.ParentFormula.CreateName.StartsWith("f");

            // Loads the series colours into both hosted pickers so that they open on the current
            // values.
            _ColorUp.Color = _FormulaData.FormulaUpColor;
            _ColorDown.Color = _FormulaData.FormulaDownColor;
            // While SameColor is set, the down colour follows the up colour, so its item is
            // disabled and the toggle shows the tick.
            if (_FormulaData.SameColor)
            {
                ColorSame_ContextMenu.ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Tick;
                ColorDown_ContextMenu.Enabled = false;
            }
            else
            {
                ColorSame_ContextMenu.ItemImage = null;
                ColorDown_ContextMenu.Enabled = true;
            }

            //update volume check items menu
            StickRenderType stickType = _FormulaData.StickType;

            // All three checks are cleared first, so a stick type other than the three mapped ones
            // leaves none checked.
            VolumeBarSize_ThinItem.Checked = false;
            VolumeBarSize_RegularItem.Checked = false;
            VolumeBarSize_WideItem.Checked = false;

            switch (stickType)
            {
                case StickRenderType.Barchart:
                    VolumeBarSize_ThinItem.Checked = true;
                    break;
                case StickRenderType.CandlestickAmerican:
                    VolumeBarSize_RegularItem.Checked = true;
                    break;
                case StickRenderType.Candlestick:
                    VolumeBarSize_WideItem.Checked = true;
                    break;
            }
        }

        #region Drop Down Item Events

        /// <summary>
        /// Stores the picked up colour. With SameColor or OneColor set, the down colour is copied
        /// from it, so both parts of the series change together.
        /// </summary>
        private void ColorUp_Clicked(object sender, Color e)
        {
            _FormulaData.FormulaUpColor = e;

            if (_FormulaData.SameColor || _FormulaData.OneColor)
            {
                _FormulaData.FormulaDownColor = _FormulaData.FormulaUpColor;
            }

            // Requests a redraw, closes the menu and then notifies listeners. The hosted picker
            // does not close the menu by itself.
            _ChartControl.ChartWinControl1.NeedRedraw();

            Hide();
            if (_PropertieValueChanged != null)
            {
                _PropertieValueChanged(this, new EventArgs());
            }

        }

        /// <summary>
        /// Stores the picked down colour. The item is disabled while SameColor is set, so this
        /// normally runs only when the colours are independent.
        /// </summary>
        private void ColorDown_Clicked(object sender, Color e)
        {
            _FormulaData.FormulaDownColor = e;
            _ChartControl.ChartWinControl1.NeedRedraw();
            Hide();
            if (_PropertieValueChanged != null)
            {
                _PropertieValueChanged(this, new EventArgs());
            }
        }




        /// <summary>
        /// Flips SameColor and shows or clears the tick on the clicked item. The sender must be a
        /// FlatContextMenuSubItem because the cast assumes it.
        /// </summary>
        private void ColorSame_Clicked(object sender, EventArgs e)
        {
            _FormulaData.SameColor = !_FormulaData.SameColor;
            if (_FormulaData.SameColor)
            {
                ((FlatContextMenuSubItem)sender).ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Tick;
            }
            else
            { 
                ((FlatContextMenuSubItem)sender).ItemImage = null;
            }

            // Turning SameColor on copies the up colour into the down colour and disables the down
            // picker. With OneColor set, the down picker stays disabled even after SameColor is
            // turned off.
            if (_FormulaData.SameColor || _FormulaData.OneColor)
            {
                _FormulaData.FormulaDownColor = _FormulaData.FormulaUpColor;
                ColorDown_ContextMenu.Enabled = false;
            }
            else
            {
                ColorDown_ContextMenu.Enabled = true;
            }

            _ChartControl.ChartWinControl1.NeedRedraw();
            if (_PropertieValueChanged != null)
            {
                _PropertieValueChanged(this, new EventArgs());
            }

        }

        /// <summary>
        /// The tag is a boxed int from BuildSeriesContextMenu. A tag of any other type would make
        /// this unboxing cast throw.
        /// </summary>
        private void LineSize_Choosed(object sender, EventArgs e)
        {
            _FormulaData.LineWidth = (int)((FlatImagedContextSubMenuItem)sender).Tag;

            _ChartControl.ChartWinControl1.NeedRedraw();

            if (_PropertieValueChanged != null)
            {
                _PropertieValueChanged(this, new EventArgs());
            }
        }

        private void LineStyle_Choosed(object sender, EventArgs e)
        {

            // The tag is a boxed DashStyle; it is stored unchanged.
            _FormulaData.DashStyle = (DashStyle)((FlatImagedContextSubMenuItem)sender).Tag;

            _ChartControl.ChartWinControl1.NeedRedraw();

            if (_PropertieValueChanged != null)
            {
                _PropertieValueChanged(this, new EventArgs());
            }
        }

        private void LineShape_Choosed(object sender, EventArgs e)
        {

            // Starts from the clicked item's tag and may replace it in the switch below; tags
            // without a case, such as LineSolid2, are stored as they are.
            FormulaRenderType lineType = (FormulaRenderType)((FlatImagedContextSubMenuItem)sender).Tag;

            switch (lineType)
            {
                // The plain line entry is stored as Point with no dot, and the dotted entry as
                // Point with RoundDot, so both share one render type and differ only in Dot.
                case FormulaRenderType.Line2:
                    lineType = FormulaRenderType.Point;
                    _FormulaData.Dot = FormulaDot.None;
                    break;
                case FormulaRenderType.HollowCircle:
                    lineType = FormulaRenderType.HollowCircle;
                    _FormulaData.Dot = FormulaDot.EmptyDot;
                    break;
                case FormulaRenderType.Line2P:
                    lineType = FormulaRenderType.Point;
                    _FormulaData.Dot = FormulaDot.RoundDot;
                    break;
                // The slice shape becomes a plain Line unless the upper-cased name contains HIGH,
                // LOW or LINE BREAK. For example, "MA" stores Line, while "Bollinger High" keeps
                // LineSlice2. The single & evaluates all three searches.
                case FormulaRenderType.LineSlice2:
                    if (_IndicatorName.ToUpper().IndexOf("HIGH") == -1 & _IndicatorName.ToUpper().IndexOf("LOW") == -1 & _IndicatorName.ToUpper().IndexOf("LINE BREAK") == -1)
                    {
                        lineType = FormulaRenderType.Line;
                    }
                    break;
                case FormulaRenderType.LineStep:
                    lineType = FormulaRenderType.LineStep;
                    _FormulaData.Dot = FormulaDot.None;
                    break;

                case FormulaRenderType.LineStepEx:
                    lineType = FormulaRenderType.LineStepEx;
                    _FormulaData.Dot = FormulaDot.None;
                    break;
            }

            // Written after the switch, so any Dot change above and the new render type take
            // effect in the same redraw.
            _FormulaData.RenderType = lineType;

            _ChartControl.ChartWinControl1.NeedRedraw();

            if (_PropertieValueChanged != null)
            {
                _PropertieValueChanged(this, new EventArgs());
            }
        }


        /// <summary>
        /// Stores the clicked bar width as the series stick type, then redraws and notifies
        /// listeners like the other style handlers.
        /// </summary>
        private void VolBarSize_Choosed(object sender, EventArgs e)
        {
            //update volume on chart
            StickRenderType volType = (StickRenderType)((FlatContextMenuSubItem)sender).Tag;

            // Each of the three tags set in BuildSeriesContextMenu maps to itself, so the stored
            // value is the clicked item's tag.
            switch (volType)
            {
                case StickRenderType.Barchart:
                    {
                        volType = StickRenderType.Barchart;
                        break;
                    }
                case StickRenderType.CandlestickAmerican:
                    volType = StickRenderType.CandlestickAmerican;
                    break;
                case StickRenderType.Candlestick:
                    volType = StickRenderType.Candlestick;
                    break;
            }


            _FormulaData.StickType = volType;


            _ChartControl.ChartWinControl1.NeedRedraw();

            if (_PropertieValueChanged != null)
            {
                _PropertieValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only raises the request, passing the menu as sender; the owner reads FormulaData,
        /// FormulaIndex and IndicatorName from it to find the series.
        /// </summary>
        private void Formula_Clicked(object sender, EventArgs e)
        {
            if (_OpenBuilderRequestedEvent != null)
            {
                _OpenBuilderRequestedEvent(this, e);
            }
        }

        /// <summary>
        /// Only raises the request; the owner opens the properties view using this menu's bound
        /// series.
        /// </summary>
        private void Properties_Clicked(object sender, EventArgs e)
        {
            if (_OpenPropertiesRequested != null)
            {
                _OpenPropertiesRequested(this, e);
            }
        }



        /// <summary>
        /// Only raises the request; removing the series is left to subscribers.
        /// </summary>
        private void Remove_Clicked(object sender, EventArgs e)
        {
            if (_RemoveSeriesRequested != null)
            {
                _RemoveSeriesRequested(this, e);
            }
        }

        #endregion

        #endregion

        #region Sub Menu Items

        /// <summary>
        /// Submenu header whose drop-down is given a minimum width of 100, so short lists of
        /// choices are not drawn narrower than that.
        /// </summary>
        public class FlatSmallContextSubMenuItem : FlatContextMenuSubItem
        {
            #region Base implementation

            /// <summary>
            /// Assumes the base creates a FlatMenuItemDropDown; any other drop-down type would make
            /// this cast throw.
            /// </summary>
            protected override void DropDownCreated()
            {
                ((FlatMenuItemDropDown)this.DropDown).MinWidth = 100;
            }

            #endregion
        }


        /// <summary>
        /// Menu entry drawn as a centred image with a hover and checked highlight and no text;
        /// ItemImage must be set before it is measured or drawn.
        /// </summary>
        public class FlatImagedContextSubMenuItem : FlatContextMenuSubItem
        {
            #region Members

            /// <summary>
            /// Extra width added beyond the image width when the item is measured.
            /// </summary>
            private int PictureMargin;

            #endregion

            #region Constructor

            public FlatImagedContextSubMenuItem()
            {
                PictureMargin = 10;

            }

            #endregion

            #region Base Implementation

            protected override void DropDownCreated()
            {
                ((FlatMenuItemDropDown)this.DropDown).MinWidth = 100;
            }

            /// <summary>
            /// Width is the image width plus PictureMargin, and height comes from the base. For
            /// example, a 24-pixel image gives a width of 34.
            /// </summary>
            public override Size CalculateSize(Graphics g)
            {
                Size size = base.CalculateSize(g);

                return new Size(((this.ItemImage.Width) + PictureMargin), size.Height);
            }

            /// <summary>
            /// Takes its width from CalculateSize, so padding and margin add only to the height,
            /// and image entries stay as narrow as their pictures.
            /// </summary>
            public override Size CalculateSizeWithPaddingAndMargin(Graphics g)
            {
                Size size = base.CalculateSizeWithPaddingAndMargin(g);

                return new Size(this.CalculateSize(g).Width, size.Height);
            }

            /// <summary>
            /// Paints the hover effect, then the selection effect when Checked, then the image on
            /// top. None of the text, RTL or colour arguments are used, so only the picture shows.
            /// </summary>
            public override void DrawMenuItem(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color borderColor, Color arrowColor)
            {
                populateDrawableMenu();

                if (ShowHover)
                {
                    MenuDrawer.DrawHoverEffects(g, _DrawableMenu);
                }if (this.Checked)
                {
                    MenuDrawer.DrawSelectionEffects(g, _DrawableMenu);
                }

                // The image is centred and never scaled. For example, a 34 by 20 item with a 24 by
                // 16 image draws it at 5, 2, and a larger image is clipped.
                g.DrawImageUnscaledAndClipped(this.ItemImage, new Rectangle((this.Width / 2 - this.ItemImage.Width / 2), (this.Height / 2 - this.ItemImage.Height / 2), (this.ItemImage.Width), (this.ItemImage.Height)));
            }


            #endregion
        }
        #endregion


        /// <summary>
        /// Item used for the up and down colour entries, which hold a hosted picker control rather
        /// than ordinary menu items.
        /// </summary>
        public class FlatColorContextItem : FlatContextMenuSubItem
        {
            protected override ToolStripDropDown BuildDropDown()
            {
                // Returns a plain ToolStripDropDown instead of the flat drop-down, so the
                // ToolStripControlHost added by CreateColorItemHost is shown in a standard
                // drop-down.
                return new ToolStripDropDown();
            }


        }
    }
}
