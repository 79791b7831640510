/*
 * Publishes a callout comment with the single init method line and the class name Callout. It
 * defines only a text style template, black verdana at size 7, and no theme or parameter overrides
 * of its own.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments;


namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class Callout : DrawingBase
    {
        public Callout(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) {}

        public static string EquivalentDrawing
        {
            get { return typeof (CalloutObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var AllowedInitMethods = new List<string>();
                // The init method is lowercase line, unlike the uppercase names used by several
                // sibling drawings.
                AllowedInitMethods.Add("line");
                return AllowedInitMethods;
            }
        }

        public override string GetClassName()
        {
            return "Callout";
        }

        protected override string ThemeTemplate {
            get { return "{ \"textStyle\": { \"color\": \"#000000\", \"fontSize\":7, \"fontWeight\":\"normal\", \"fontFamily\": \"verdana\" }}"; }
           
        }
    }
}
