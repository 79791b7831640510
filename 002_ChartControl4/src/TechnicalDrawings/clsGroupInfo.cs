/*
 * A named group of drawing entries with an icon. Both constructors create an empty DrawingInfos
 * list and make the group visible. Entries are appended in the given order, with no check for
 * duplicates.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ChartControl4.TechnicalDrawings
{
    public class clsGroupInfo
    {
        private string mstrName;
        private Image _image;
       
        public List<clsDrawingInfo> DrawingInfos;

        public string Name
        {
            get { return mstrName; }
            set { mstrName = value; }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
    
        private bool _visible;

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
    

        public clsGroupInfo(string name, Image image)
        {
            DrawingInfos = new List<clsDrawingInfo>();
            Name = name;
            Image = image;
            Visible = true;
        }

        public clsGroupInfo()
        {
            DrawingInfos = new List<clsDrawingInfo>();
            Visible = true;
        }

        /// <summary>
        /// A null array throws when the loop starts; null elements inside it are added as they are.
        /// </summary>
        public void AddDrawings(clsDrawingInfo[] drawings)
        {
            foreach (var drawingInfo in drawings)
            {
                DrawingInfos.Add(drawingInfo);
            }
        }
      
    }
}
