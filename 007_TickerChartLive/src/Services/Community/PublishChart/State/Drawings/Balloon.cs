/*
 * Publishes a balloon comment with the init method Append and the class name Balloon. Only the
 * template is defined here: gray verdana text at size 7, a gray 1-wide solid border, a Tomato
 * background and a 2-wide anchor line.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class Balloon : DrawingBase
    {
        public Balloon(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) {}

        public static string EquivalentDrawing
        {
            get { return typeof (BalloonObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var AllowedInitMethods = new List<string>();
                // Append is the sole init method accepted, and the list is rebuilt on each read.
                AllowedInitMethods.Add("Append");
                return AllowedInitMethods;
            }
        }

        public override string GetClassName()
        {
            return "Balloon";
        }

        protected override string ThemeTemplate {
            get { return "{ \"textStyle\": { \"color\":\"#9f9d9d\",\"fontSize\":7,\"fontWeight\":\"normal\",\"fontFamily\":\"verdana\"}, \"borderStyle\":{ \"color\":\"#9f9d9d\",\"lineWidth\":1,\"lineType\":\"solid\"}, \"backgroundColor\": \"Tomato\", \"anchorStyle\": {\"color\":\"#9f9d9d\",\"lineWidth\":2,\"enabled\":true,\"lineType\":\"solid\"  }}"; }
        }    
    }
}
