/*
 * Wraps a note drawing for the web publish format. Only the group name and the theme template are
 * overridden, and theme building and extra parameters come from DrawingBase. The template holds
 * label border, background, foreground and padding values, each in a plain and a "T" variant.
 */
using System.Collections.Generic;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class Note : DrawingBase
    {
        public Note(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of NoteTextObject.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(NoteTextObject).ToString(); }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                // "Note" is the only accepted init method; the list is rebuilt on each read.
                methods.Add("Note");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "NoteGroup";
        }


        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': null,\r\n    'styleText': {\r\n        'labelBorderColor': '#000000',\r\n        'labelBorderColorT': '#000000',\r\n        'labelBorderThickness': 1,\r\n        'labelBorderThicknessT': 1,\r\n        'labelBackColor': '#ffffe0',\r\n        'labelBackColorT': '#ffffe0',\r\n        'labelForeColor': '#000000',\r\n        'labelForeColorT': '#000000',\r\n        'labelPadding': 5,\r\n        'labelPaddingT': 2\r\n    },\r\n    'styleEnd': null,\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
