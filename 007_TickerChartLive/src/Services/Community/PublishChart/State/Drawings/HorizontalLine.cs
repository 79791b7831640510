namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using RalreVel.TickerDrawing;
    using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
    using RalreVel.TickerDrawing.TechnicalDrawing.Lines;

    /// <summary>
    /// A basic horizontal line drawin object
    /// </summary>
    public class HorizontalLine : DrawingBase
    {
        /// <summary>
        /// Initialize the Horizontal Line
        /// </summary>
        /// <param name="areaIndex"></param>
        public HorizontalLine(BaseObject baseObject,  int areaIndex)
            : base(baseObject, areaIndex) {}

        /// <summary>
        /// Gets the Drawing internal implementation
        /// </summary>
        public static string EquivalentDrawing
        {
            get { return typeof(SingleLineObject).ToString(); }
        }

        /// <summary>
        /// Gets the check list
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get 
            { 
                List<string> AllowedInitMethods = new List<string>();
                AllowedInitMethods.Add("InitSingleLine");
                AllowedInitMethods.Add("SinglePointLine");
                return AllowedInitMethods;
            }
        }

        /// <summary>
        /// Gets the class name
        /// </summary>
        /// <returns></returns>
        public override string GetClassName()
        {
            return "HorizontalLine";
        }

        /// <summary>
        /// Gets the theme of the Horizontal Line
        /// </summary>
        /// <returns></returns>
        public override JToken GetTheme()
        {
            JToken theme = JToken.Parse(ThemeTemplate);
            // The cast to SingleLineObject assumes the base object derives from it; a different
            // type throws InvalidCastException here.
            theme["default"]["color"]= PublishChartService.Instance.ConvertToHex(((SingleLineObject)(_BaseObject)).LinePen.Color);
            theme["default"]["thickness"]= ((SingleLineObject)(_BaseObject)).LinePen.Width;
            theme["default"]["dashStyle"]= PublishChartService.Instance.ConvertDashStyleToWebFormat(((SingleLineObject)(_BaseObject)).LinePen.DashStyle);

            // Font data needs the object to also be a LineGroupTextObject; the size is sent in the
            // font's own units.
            theme["default"]["fontSize"] = ((SingleLineObject)(_BaseObject)).ObjectFont.TextFont.Size;
            // Only the brush RGB is sent as hex, so any transparency of the text brush is not
            // carried.
            theme["default"]["fontColor"] = PublishChartService.Instance.ConvertToHex(((SingleLineObject)(_BaseObject)).ObjectFont.TextBrush.Color);

            // The same Alignment value is split into separate horizontal and vertical settings by
            // the two converters.
            theme["default"]["fontAlignmentHorizontal"] = PublishChartService.Instance.ConvertHorizontalStringAlignmentToWebFormat(((SingleLineObject)(_BaseObject)).ObjectFont.Alignment);
            theme["default"]["fontAlignmentVertical"] = PublishChartService.Instance.ConvertVerticalStringAlignmentToWebFormat(((SingleLineObject)(_BaseObject)).ObjectFont.Alignment);

      
            return theme;
        }

        /// <summary>
        /// Used to fill the object specific parameters
        /// </summary>
        /// <param name="json">Place holder</param>
        protected override void FillObjectSpecificParams(JToken json)
        {
            // The line's formatted label text is published as the single extra setting.
            json["ExtParam0"] = ((SingleLineObject)(_BaseObject)).GetStr();
         
        }

        /// <summary>
        /// Gets the drawing theme template
        /// </summary>
        protected override string ThemeTemplate
        {
            get { return "{'default': {}}"; }
        }
    }
}
