/*
 * Abstract parameter set for opening a docked screen, with plain get/set properties for where and
 * how it docks, which screen and feature it represents and whether it needs the internet. The
 * constructor fills defaults so a subclass only sets what differs: screens float, aren't
 * auto-linked, and attach to the main form and its dock panel.
 */
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartDocking.Docking;

namespace TickerChartLive.Services.Screens
{
    public abstract class ScreenParamsBase
    {
        private DockState _DockState;

        private AutoLinkColor _AutoLink;

        private Form _ParentForm;

        private DockPanel _DockPanel;

        /// <summary>
        /// Fields the constructor doesn't set keep C# defaults: DockPane null, DockProportion 0,
        /// NeedToBeConnectedToInternet false, and the enum fields their zero value.
        /// </summary>
        private DockPane _DockPane;

        private DockAlignment _Alignment;

        private float _DockProportion;

        private DockAreas _DockAreas;

        private ScreenType _ScreenType;

        private Common.FeatureType _FeatureType;

        private bool _NeedToBeConnectedToInternet;
		
		public DockState DockState
		{
			get
			{
				return this._DockState;
			}
			set
			{
				this._DockState = value;
			}
		}
		
		public AutoLinkColor AutoLink
		{
			get
			{
				return this._AutoLink;
			}
			set
			{
				this._AutoLink = value;
			}
		}
		
		public Form ParentForm
		{
			get
			{
				return this._ParentForm;
			}
			set
			{
				this._ParentForm = value;
			}
		}
		
		public DockPanel DockPanel
		{
			get
			{
				return this._DockPanel;
			}
			set
			{
				this._DockPanel = value;
			}
		}
		
		public DockPane DockPane
		{
			get
			{
				return this._DockPane;
			}
			set
			{
				this._DockPane = value;
			}
		}
		
		public DockAlignment Alignment
		{
			get
			{
				return this._Alignment;
			}
			set
			{
				this._Alignment = value;
			}
		}
		
		public float DockProportion
		{
			get
			{
				return this._DockProportion;
			}
			set
			{
				this._DockProportion = value;
			}
		}
		
		public DockAreas DockAreas
		{
			get
			{
				return this._DockAreas;
			}
			set
			{
				this._DockAreas = value;
			}
		}
		
		public ScreenType ScreenType
		{
			get
			{
				return this._ScreenType;
			}
			set
			{
				this._ScreenType = value;
			}
		}
		
		public Common.FeatureType FeatureType
		{
			get
			{
				return this._FeatureType;
			}
			set
			{
				this._FeatureType = value;
			}
		}
		
		public bool NeedToBeConnectedToInternet
		{
			get
			{
				return this._NeedToBeConnectedToInternet;
			}
			set
			{
				this._NeedToBeConnectedToInternet = value;
			}
		}
		
		public ScreenParamsBase()
		{
            bw.ajz.adtl();
            this.DockState = DockState.Float;
            this.AutoLink = AutoLinkColor.None;
            // ParentForm and DockPanel are read from TcAppSharedMethods at construction, so params
            // created before those are set keep whatever they returned then.
            this.ParentForm = TcAppSharedMethods.MainForm;
            this.DockPanel = TcAppSharedMethods.MainForm_DockPanel;
		}
	}
}
