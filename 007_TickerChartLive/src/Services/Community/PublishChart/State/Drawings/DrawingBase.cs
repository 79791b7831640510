using System;
using System.Collections.Generic;

using Common;
using Newtonsoft.Json.Linq;

using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    /// <summary>
    /// Base for every published drawing: it builds the shared record (area, class name, options)
    /// and leaves the class name, theme and extra options to each subclass.
    /// </summary>
    public abstract class DrawingBase
    {
        private int area;
        protected BaseObject _BaseObject;

        /// <summary>
        /// The area index is stored as given and written unchanged as "areaindex".
        /// </summary>
        protected DrawingBase(BaseObject baseObject, int areaIndex)
        {
            Paths.enterMethod();


            area = areaIndex;
            _BaseObject = baseObject;
        }

        /// <summary>
        /// A call that a code tool put into some drawings' constructors, like Paths.enterMethod
        /// above; the record needs nothing from it, so it does nothing.
        /// </summary>
        protected void InsertMyType()
        {
        }

        /// <summary>
        /// Generates a JToken drawing based on this object properties
        /// </summary>
        /// <returns>JSON object</returns>
        public JToken GetDrawingJsonData()
        {
            // Parses a new copy of the template on each call, so records never share JSON nodes.
            var jtoken = JToken.Parse(DrawingTemplate);
            jtoken["areaindex"] = area;
            jtoken["classname"] = GetClassName();
            jtoken["options"] = GetOptions();
            return jtoken;
        }

        /// <summary>
        /// Generate the options node for a drawing
        /// </summary>
        public JToken GetOptions()
        {
            JToken options = JToken.Parse(OptionsTemplate);

            options["visible"] = _BaseObject.Visible;
            // "rightlock" and "unremovable" are always the opposite of "lock".
            options["rightlock"] = !_BaseObject.IsLocked;
            options["lock"] = _BaseObject.IsLocked;
            options["unremovable"] = !_BaseObject.IsLocked;

            options["id"] = _BaseObject.ID;
            options["create_point_behaviour"] = this.GetCreatePointBehaviour();

            // Points and theme come from virtual or abstract members, so subclasses decide both.
            options["points"] = this.GetPoints();
            options["theme"] = this.GetTheme();



            // Runs last so a subclass can add keys or replace any key set above.
            FillObjectSpecificParams(options);

            return options;
        }

        /// <summary>
        /// Fill the options object with current drawing specific params
        /// </summary>
        /// <param name="jsonData">The options-object</param>
        protected virtual void FillObjectSpecificParams(JToken jsonData)
        {
        }

        /// <summary>
        /// Return this object class name
        /// </summary>
        /// <returns>Object ClassName</returns>
        public abstract  String GetClassName();

        /// <summary>
        /// The theme-object template for each drawing-object
        /// </summary>
        protected abstract String ThemeTemplate { get; }

        /// <summary>
        /// Return this object static equivalent drawing
        /// </summary>
        public static String EquivalentDrawing
        {
            // Static members are not virtual; each subclass hides this with its own property, and
            // a call made through DrawingBase throws.
            get { throw new Exception("Not implemented method"); }
        }

        /// <summary>
        /// Return this object static allowed init methods
        /// </summary>
        public static List<String> AllowedInitMethods
        {
            get { throw new Exception("Not implemented method"); }
        }

        /// <summary>
        /// Return the theme object for this drawing object
        /// </summary>
        /// <returns>Theme-Object</returns>
        public virtual JToken GetTheme()
        {
            return JToken.Parse(ThemeTemplate);
        }

        /// <summary>
        /// Gets The drawing creation point behaviour
        /// </summary>
        /// <returns>The point behaviour object</returns>
        protected virtual JToken GetCreatePointBehaviour()
        {
            // Default creation behaviour, used by every drawing that does not override this.
            JObject obj = new JObject();
            obj["type"] = "On_Release";
            obj["behavior"] = "None";
            return obj;
        }

        /// <summary>
        /// Gets The points
        /// </summary>
        /// <returns>Points object-array</returns>
        protected virtual JArray GetPoints()
        {
            var points = new JArray();
            var cPoints = _BaseObject.ControlPoints;

            // Writes one point for each control point, in order; no control points give an empty
            // array.
            foreach (var point in cPoints)
            {
                var newPoint = JToken.Parse(PointTemplate);
                // X is an OLE Automation date: 45000.5 becomes "2023-03-15T12:00:00+00:00". The
                // "+00:00" is literal text and the time is not shifted to UTC.
                newPoint["time"] = ConversionUtils.ToString(DateTime.FromOADate(point.X), "yyyy-MM-ddTHH:mm:ss+00:00");
                newPoint["price"] = point.Y;
                points.Add(newPoint);
            }

            return points;
        }

        /// <summary>
        /// A drawing template
        /// </summary>
        private static String DrawingTemplate
        {
            get { return "{}"; }
        }

        /// <summary>
        /// A drawing options template
        /// </summary>
        private static String OptionsTemplate
        {
            get { return "{}"; }
        }

        /// <summary>
        /// A drawing point template
        /// </summary>
        protected static String PointTemplate
        {
            get
            {
                // Time and price are placeholders; GetPoints overwrites both for every point.
                return "{\n" +
                        "   \"time\": \"\",\n" +
                        "   \"price\": -1\n" +
                        "}";
            }
        }
    }
}
