/*
 * Turns a FibonacciCircleObject into a "FibonacciCircles" record with one split rule per entry of
 * its Split array. DrawingBase.GetOptions first calls GetTheme, which copies the line pen into the
 * theme. It then calls FillObjectSpecificParams, which adds a splitRules array built from Split
 * and the matching Pens entry. Both overrides cast _BaseObject, so a BaseObject of another type
 * makes them throw InvalidCastException.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json.Linq;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class FibonacciEllipses : DrawingBase
    {
        public FibonacciEllipses(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
            Paths.enterMethod();
        }

        public static string EquivalentDrawing
        {
            get { return typeof(FibonacciCircleObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get { return new List<string>() { "" }; }
        }

        public override string GetClassName()
        {
            return "FibonacciCircles";
        }

        protected override void FillObjectSpecificParams(JToken jsonData)
        {
            var split = new JArray();

            // Pens is indexed with each Split index, so it needs at least Split.Length entries; an
            // empty Split yields an empty splitRules array.
            for (int i = 0; i < ((FibonacciCircleObject)_BaseObject).Split.Length; i++)
            {
                // The template is parsed afresh on each iteration, so no two entries share a node.
                var newSplit = JToken.Parse(SPLIT_RULE);
                newSplit["selected"] = true;
                newSplit["percentage"] = ((FibonacciCircleObject)_BaseObject).Split[i];
                newSplit[""]["font"]["color"] = PublishChartService.Instance.ConvertToHex(((FibonacciCircleObject)_BaseObject).Pens[i].Color);
                newSplit[""]["line"]["thickness"] = ((FibonacciCircleObject)_BaseObject).Pens[i].Width;
                newSplit[""]["line"]["linestyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((FibonacciCircleObject)_BaseObject).Pens[i].DashStyle);
                // This is the pen color with its alpha replaced by Transparet, so every rule's
                // fill shares one transparency while its font and line keep the pen's hex color.
                Color color = Color.FromArgb(((FibonacciCircleObject)_BaseObject).Transparet, ((FibonacciCircleObject)_BaseObject).Pens[i].Color);
                newSplit[""]["fill"]["color"] = (PublishChartService.Instance.ConvertToRGBA(color));
                newSplit[""]["line"]["color"] = (PublishChartService.Instance.ConvertToHex(((FibonacciCircleObject)_BaseObject).Pens[i].Color));

                split.Add(newSplit);
            }

            jsonData["splitRules"] = split;
        }

        public override JToken GetTheme()
        {
            var theme = JToken.Parse(ThemeTemplate);
            // The filling color, not line.color, takes the line pen's color; line.color and
            // line.thickness keep their template values.
            theme["filling"]["color"] = PublishChartService.Instance.ConvertToHex(((FibonacciCircleObject)_BaseObject).LinePen.Color);
            theme["line_position"]["thickness"] = ((FibonacciCircleObject)_BaseObject).LinePen.Width;
            theme["line"]["linestyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((FibonacciCircleObject)_BaseObject).LinePen.DashStyle);
            theme["line"]["display"] = ((FibonacciCircleObject)_BaseObject).LinePen.Alpha != 0;
            theme[""] = ((FibonacciCircleObject)_BaseObject).Transparet != 0;
            theme["showPercentage"] = false;
            // Overrides the template's true, so the record always reports split rule customization
            // as off.
            theme["splitRulesCustomization"] = false;
            return theme;
        }

        protected override String ThemeTemplate
        {
            get
            {
                return
                    "{\"font\":{\"size\":12},\"fillBackground\":true,\"line_position\":{\"thickness\":1},\"line\":{\"color\":\"#FF7F00\",\"thickness\":2,\"linestyle\":0,\"display\":true},\"filling\":{\"color\":\"#FFFFFF\",\"display\":true},\"splitRulesCustomization\":true}";
            }
        }

        private String SPLIT_RULE
        {
            get { return ""; }
        }
    }
}
