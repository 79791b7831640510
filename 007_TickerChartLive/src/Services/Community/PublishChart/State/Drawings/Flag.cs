/*
 * Wraps an imaged-mark drawing for web publishing with no settings specific to the drawing:
 * FillObjectSpecificParams adds nothing, and GetTheme returns an empty JSON object.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows;
using Newtonsoft.Json.Linq;
using ObtaRia;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class Flag : DrawingBase
    {
        public Flag(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) => InsertMyType();       
        public static string EquivalentDrawing
        {
            get
            {
                return typeof(ImagedMarkObject).ToString();
            }
        }
        /// <summary>
        /// Returns a new list on every read, holding only the getImage entry.
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get
            {
                List<string> retVal = new List<string>();
                retVal.Add("=TCMarkupProperty.getImage");                
                return retVal;
            }
        }

        public override string GetClassName()
        {
            return "cFlag";
        }

        /// <summary>
        /// Leaves jsonData unchanged; a flag adds no fields of its own.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken jsonData) {
          
        }

        public override JToken GetTheme()
        {
            JToken json = JToken.Parse(ThemeTemplate);         
            return json;
        }

        /// <summary>
        /// The template is an empty object, so the quote replacement has nothing to change and
        /// GetTheme yields {}.
        /// </summary>
        protected override string ThemeTemplate
        {
            get => @"{
                        }".Replace("\'", "\"");
        }
    }
}
