/*
 * Wraps a free text drawing for the web publish format. It overrides only the group name and the
 * template, and theme building and extra parameters come from DrawingBase. The template sets label
 * border, background, foreground and padding, each in a plain and a "T" variant.
 */
using System.Collections.Generic;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class Text : DrawingBase
    {
        public Text(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of TextAreaObject.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(TextAreaObject).ToString(); }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                // "Text" is the single accepted init method; each read builds a new list.
                methods.Add("Text");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "TextGroup";
        }

        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': null,\r\n    'styleText': {\r\n        'labelBorderColor': '#000000',\r\n        'labelBorderColorT': '#000000',\r\n        'labelBorderThickness': 1,\r\n        'labelBorderThicknessT': 1,\r\n        'labelBackColor': '#ffffe0',\r\n        'labelBackColorT': '#ffffe0',\r\n        'labelForeColor': '#000000',\r\n        'labelForeColorT': '#000000',\r\n        'labelPadding': 5,\r\n        'labelPaddingT': 2\r\n    },\r\n    'styleEnd': null,\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
