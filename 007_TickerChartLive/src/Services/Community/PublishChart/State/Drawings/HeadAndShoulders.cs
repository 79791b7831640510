namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using System.Drawing;
    using TickerChartLib;
    using RalreVel.TickerDrawing;
    using RalreVel.TickerDrawing.TechnicalDrawing;
    using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

    /// <summary>
    /// Head And Shoulders drawing object
    /// </summary>
    public class HeadAndShoulders : DrawingBase
    {

        /// <summary>
        /// Initialize the Head And Shoulders drawing
        /// </summary>
        /// <param name="baseObject">Base object from Ticker drawing</param>
        /// <param name="areaIndex">Based object owner area index</param>
        public HeadAndShoulders(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {

        }

        /// <summary>
        /// Gets the Drawing internal implementation
        /// </summary>
        public static string EquivalentDrawing
        {
            get { return typeof(HeadShoulderObject).ToString(); }
        }

        /// <summary>
        /// Gets the check list
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get 
            { 
                List<string> AllowedInitMethods = new List<string>();
                AllowedInitMethods.Add("InitHeadShoulder");
                return AllowedInitMethods;
            }
        }

        /// <summary>
        /// Gets the class name
        /// </summary>
        /// <returns></returns>
        public override string GetClassName()
        {
            return "HeadAndShoulders";
        }

        /// <summary>
        /// Gets the theme
        /// </summary>
        /// <returns></returns>
        public override JToken GetTheme()
        {
            JToken theme = JToken.Parse(ThemeTemplate);
            // The pen colour carries the pen's own Alpha, so a fully transparent pen keeps its RGB
            // but with alpha 0.
            theme["pen"]["color"] = PublishChartService.Instance.ConvertToRGBA(Color.FromArgb(((HeadShoulderObject)(_BaseObject)).LinePen.Alpha, ((HeadShoulderObject)(_BaseObject)).LinePen.Color));
            theme["pen"]["thickness"] = ((HeadShoulderObject)(_BaseObject)).LinePen.Width;
            // A pen with Alpha 0 is written as disabled even though its colour and width are still
            // sent.
            theme["pen"]["enable"] = ((HeadShoulderObject)(_BaseObject)).LinePen.Alpha != 0;
            theme["pen"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((HeadShoulderObject)(_BaseObject)).LinePen.DashStyle);

            // Hatch brushes are sent as disabled; every other brush style counts as enabled and
            // solid.
            theme["brush"]["enable"] = ((HeadShoulderObject)(_BaseObject)).Brush.BrushStyle != BrushMapperStyle.Hatch;
            // Kept identical to the enable flag: any non-hatch brush is reported as solid.
            theme["brush"]["solid"] = ((HeadShoulderObject)(_BaseObject)).Brush.BrushStyle != BrushMapperStyle.Hatch;

            // Brush alpha comes from the brush itself, independent of the pen alpha.
            theme["brush"]["brushColor"] = PublishChartService.Instance.ConvertToRGBA(Color.FromArgb(((HeadShoulderObject)(_BaseObject)).Brush.Alpha, ((HeadShoulderObject)(_BaseObject)).Brush.Color));
            return theme;
        }

        /// <summary>
        /// Used to fill the object specific parameters
        /// </summary>
        /// <param name="json">Place holder</param>
        protected override void FillObjectSpecificParams(JToken json)
        {
       
        }

        /// <summary>
        /// Gets the drawing theme template
        /// </summary>
        protected override string ThemeTemplate
        {
            get { return "{\"pen\":{},\"brush\":{}}"; }
        }
    }
}
