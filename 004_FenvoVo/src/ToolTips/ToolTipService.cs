/*
 * A single shared registry of custom tooltips. Show dismisses other registered tooltips and then
 * registers the shown one. Tooltips leave the registry when they raise Disposed. Other methods
 * close or hide tooltips by type, report visibility, and move a proposed location inside the
 * screen's working area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.ToolTips
{
    #region Internal Classes

    public class ToolTipService
    {
        #region Data Members
        /// <summary>
        /// Created on the first read of Instance, so every caller shares one registry.
        /// </summary>
        private static ToolTipService _instance;
        /// <summary>
        /// Each entry has ToolTip_Disposed attached exactly once, and that handler removes it
        /// again.
        /// </summary>
        private List<CustomToolTipBase> _toolTips;
        #endregion

        #region Constructors
        private ToolTipService()
        {
            _toolTips = new List<CustomToolTipBase>();
        }
        #endregion

        #region Public Properties
        public static ToolTipService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ToolTipService();
                }
                return _instance;
            }
        }
        #endregion

        #region Private Functions
        private void RegisterToolTip(CustomToolTipBase curToolTip)
        {
            // The Contains check stops a repeated Show from adding a duplicate entry or attaching
            // the Disposed handler twice.
            if (!_toolTips.Contains(curToolTip))
            {
                curToolTip.Disposed += ToolTip_Disposed;
                _toolTips.Add(curToolTip);
            }
        }
        private void UnRegisterToolTip(CustomToolTipBase curToolTip)
        {
            if (_toolTips.Contains(curToolTip))
            {
                curToolTip.Disposed -= ToolTip_Disposed;
                _toolTips.Remove(curToolTip);
            }
        }
        /// <summary>
        /// Removing the entry on disposal keeps the list from holding tooltips that can no longer
        /// be shown.
        /// </summary>
        private void ToolTip_Disposed(object sender, EventArgs e)
        {
            CustomToolTipBase curToolTip = (CustomToolTipBase)sender;
            UnRegisterToolTip(curToolTip);
        }
        #endregion

        #region Public Functions
        public void Show(CustomToolTipBase curToolTip, Control parentControl, Point absolutePoint)
        {
            // A point becomes a zero-size rectangle at that position.
            Show(curToolTip, parentControl, new Rectangle(absolutePoint.X, absolutePoint.Y, 0, 0));
        }
        public void Show(CustomToolTipBase curToolTip, Control parentControl, Rectangle absoluteBounds)
        {
            this.HandleShowingCurrentToolTip(curToolTip);
            curToolTip.ShowToolTip(parentControl, absoluteBounds);
        }
        private void HandleShowingCurrentToolTip(CustomToolTipBase curToolTip)
        {
            // Enumerates a copy because Close can end in disposal, and ToolTip_Disposed would then
            // remove entries from _toolTips during the loop.
            List<CustomToolTipBase> registeredToolTipList = new List<CustomToolTipBase>(_toolTips);

            foreach (CustomToolTipBase toolTip in registeredToolTipList)
            {
                if (toolTip != curToolTip)
                {
                    // if mouse tracker is enabled, do no close this the tool-tip only hide it
                    if (!toolTip.IsClosedOnlyOnMouseClick)
                    {
                        if (!toolTip.IsSupportMouseTracker)
                        {
                            toolTip.Close();
                        }
                        else
                        {
                            toolTip.HideToolTip();
                        }
                    }
                }
            }

            // Registering after the loop leaves an already registered tooltip in place, so nothing
            // is added twice.
            RegisterToolTip(curToolTip);
        }
        public void CloseToolTipIfDoesNotContainTheMouse()
        {
            // If any registered tooltip contains the mouse, the method returns and every tooltip
            // stays as it is.
            foreach (CustomToolTipBase toolTip in _toolTips)
            {
                if (toolTip.ToolTipContainsMouseLocation())
                {
                    return;
                }
            }

            // Enumerates a copy because Hide may close tooltips, and their disposal edits
            // _toolTips.
            foreach (CustomToolTipBase toolTip in new List<CustomToolTipBase>(_toolTips))
            {
                this.Hide(toolTip.ToolTipType);
            }
        }
        public void Hide(ToolTipType toolTipType)
        {
            List<CustomToolTipBase> registeredToolTipList = new List<CustomToolTipBase>(_toolTips);

            foreach (CustomToolTipBase toolTip in registeredToolTipList)
            {
                if (toolTip.ToolTipType == toolTipType)
                {
                    if (!toolTip.IsSupportMouseTracker)
                    {
                        toolTip.Close();
                    }
                    else
                    {
                        toolTip.HideToolTip();
                    }
                }
            }
        }
        public bool IsToolTipVisible(ToolTipType curToolTipType)
        {
            // Only the first registered tooltip of the type counts, even when later ones of that
            // type are visible.
            foreach (CustomToolTipBase toolTip in _toolTips)
            {
                if (toolTip.ToolTipType == curToolTipType)
                {
                    return toolTip.Visible;
                }
            }

            return false;
        }
        // calculate the point for the tool-tip, so it will always is to be appeared on the screen.
        public Point ReCalculateLocationToScreenBounds(Control parent, Size curSize, Point curPoint, Rectangle cellRect)
        {
            // Example with working area 0,0,1920,1080, a 300x200 tip at (1800,950) and cellRect
            // height 20. X overflows, 2100 > 1920, so resX = 1920-300-10 = 1610. Y overflows, 1150
            // > 1080, so resY = 950-200+20 = 770, which lifts the tip above the cell. The result
            // is (1610,770).
            Rectangle bounds = Screen.FromControl(parent).WorkingArea;

            int resX = curPoint.X;
            int resY = curPoint.Y;

            int tipX = bounds.X + bounds.Width;
            int tipY = bounds.Y + bounds.Height;

            if (curPoint.X + curSize.Width > tipX)
            {
                resX = tipX - curSize.Width - 10;
            }

            if (curPoint.Y + curSize.Height > tipY)
            {
                resY = curPoint.Y - curSize.Height + cellRect.Height;
            }

            // These left and top checks test the original curPoint and run last, so they override
            // the right and bottom adjustments.
            if (curPoint.X < bounds.X)
            {
                resX = bounds.X + 2;
            }

            if (curPoint.Y < bounds.Y)
            {
                resY = bounds.Y + 2;
            }

            // The final clamp keeps both coordinates at zero or above, whatever the working area's
            // origin.
            resX = Math.Max(0, resX);
            resY = Math.Max(0, resY);

            return new Point(resX, resY);
        }
        #endregion
    }
    #endregion
}
