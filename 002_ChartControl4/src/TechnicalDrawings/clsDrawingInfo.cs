/*
 * Describes one entry in the technical-drawings catalog: display text, the params that identify
 * the drawing to create, an icon, a tooltip flag, the owning group and child entries. The two
 * constructors that take arguments start SubItems as an empty list. The parameterless one leaves
 * every field at its default, so SubItems is null there.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ChartControl4.TechnicalDrawings
{
    public class clsDrawingInfo
    {
        private string mstrText;

        public string Text
        {
            get { return mstrText; }
            set { mstrText = value; }
        }

        private clsTechnicalDrawingParams _params;

        public clsTechnicalDrawingParams Params
        {
            get { return _params; }
            set { _params = value; }
        }

        private Image _image;

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        private bool _hasToolTip;

        public bool HasToolTip
        {
            get { return _hasToolTip; }
            set { _hasToolTip = value; }
        }

        private clsGroupInfo groupHeader;

        public clsGroupInfo Parent
        {
            get { return groupHeader; }
            set { groupHeader = value; }
        }
        
        private List<clsDrawingInfo> _subItems;

        public List<clsDrawingInfo> SubItems
        {
            get { return _subItems; }
            set { _subItems = value; }
        }
   

        /// <summary>
        /// With this constructor Parent stays null and HasToolTip false.
        /// </summary>
        public clsDrawingInfo(string text, clsTechnicalDrawingParams param, Image image)
        {
            SubItems = new List<clsDrawingInfo>();
            Text = text;
            Params = param;
            Image = image;
        }

        /// <summary>
        /// toolTip defaults to true here, unlike the other constructor, which leaves it false.
        /// </summary>
        public clsDrawingInfo(clsGroupInfo parent, string text, clsTechnicalDrawingParams param, Image image, bool toolTip = true)
        {
            SubItems = new List<clsDrawingInfo>();
            Parent = parent;
            Text = text;
            Params = param;
            Image = image;
            HasToolTip = toolTip;

        }

        /// <summary>
        /// Also the constructor that clsDrawingSeparator relies on, so separators have null
        /// SubItems.
        /// </summary>
        public clsDrawingInfo()
        {
        }
    }
}
