/*
 * Holds the persisted settings of a community follow window: an identifier, a link-group colour,
 * which community view to show and the window size, defaulting to GroupA, Feed and 350 by 637.
 */
using System;
using System.Drawing;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsFollowTickerChartCommuityProperties : clsTabProperties
    {
        private string _WindowGUID;
        private AutoLinkColor _AutoLink;
        private FollowCommunityOption _FollowCommunityOption;
        /// <summary>
        /// System.Drawing.Size is a struct, so the getter returns a copy. Changing Width on the
        /// returned value leaves the stored size as it was; only assigning ScreenSize changes it.
        /// </summary>
        private Size _ScreenSize;

        public clsFollowTickerChartCommuityProperties()
            : base()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.GroupA;
            FollowCommunityOption = FollowCommunityOption.Feed;
            _ScreenSize = new Size(350, 637);
        }
        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
        }
        public AutoLinkColor AutoLink
        {
            get { return _AutoLink; }
            set { _AutoLink = value; }
        }
        public FollowCommunityOption FollowCommunityOption
        {
            get { return _FollowCommunityOption; }
            set { _FollowCommunityOption = value; }
        }
        public Size ScreenSize
        {
            get { return _ScreenSize; }
            set { _ScreenSize = value; }
        }
    }
}
