/*
 * Wraps a Gann fan drawing for web publishing. It writes no per-level entries, and its theme
 * carries only a background flag and an edge-text flag. The class has no access modifier, so it is
 * internal to its assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    class GannFan : DrawingBase
    {
        public GannFan(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) => InsertMyType();
        public static string EquivalentDrawing
        {
            get
            {
                return typeof(GannFanObject).ToString();
            }
        }
        public static List<string> AllowedInitMethods
        {
            get
            {
                List<string> retVal = new List<string>();
                retVal.Add("=TCGannFanCommands.getItem");
                return retVal;
            }
        }

        public override string GetClassName()
        {
            return "cGannFan";
        }

        /// <summary>
        /// The background is on for any nonzero Transparet. Edge text shows only when the
        /// text-brush alpha exceeds 10, so an alpha of 5 hides it.
        /// </summary>
        public override JToken GetTheme()
        {
            JToken json = JToken.Parse(ThemeTemplate);

            json["enableBackground"] = ((GannFanObject)_BaseObject).Transparet != 0;
            json["css"]["showEdgetext"] = ((GannFanObject)_BaseObject).ObjectFont.TextBrush.Alpha > 10;

            return json;
        }

        /// <summary>
        /// Leaves the output unchanged, so no fan levels are exported.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        /// <summary>
        /// The template must contain a "css" object, because GetTheme writes into it without
        /// checking; the top-level "enableBackground" key is always overwritten.
        /// </summary>
        protected override string ThemeTemplate => @" {   
                        'css':{                           
                            'showEdgetext':'true'           
                        },
                        'enableBackground':false   
                    }".Replace("\'", "\"");
    }
}
