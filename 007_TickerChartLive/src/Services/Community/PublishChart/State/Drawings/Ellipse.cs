/*
 * Presents an EllipseObject as an "Ellipse" record whose points come from the inherited GetPoints
 * and whose theme is a fixed line, filling and line_position template.
 */
using System.Collections.Generic;

using Common;
using Newtonsoft.Json.Linq;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Shapes;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public partial class Ellipse : DrawingBase
    {

        public Ellipse(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
            Paths.enterMethod();
        }

        public static string EquivalentDrawing
        {
            get { return typeof(EllipseObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get { return new List<string>() { "DecreaseX" }; }
        }

        public override string GetClassName()
        {
            return "Ellipse";
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        /// <summary>
        /// Parsed unchanged by DrawingBase.GetTheme, so the line thickness stays 4 and the filling
        /// keeps its template color whatever the ellipse's pen and brush are.
        /// </summary>
        protected override string ThemeTemplate
        {
            get
            {
                return
                    "{\"line\":{\"color\":\"#FF7F00\",\"thickness\":4},\"filling\":{\"color\":\"#BDAFE9\"},\"line_position\":{\"thickness\":1}}";
            }
        }

    }
}
