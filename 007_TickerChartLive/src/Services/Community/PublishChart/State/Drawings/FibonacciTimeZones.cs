/*
 * Turns the FibonacciIntervalsObject held in _BaseObject into the JSON used for a published chart.
 * FillObjectSpecificParams writes one "options" entry for each Split value, pairing it with the
 * pen at the same index. GetTheme fills ThemeTemplate from the object's LinePen, its font
 * visibility and its alignment. Both methods parse their JSON templates again on every call, so
 * each result is a separate tree. Every member casts _BaseObject to FibonacciIntervalsObject, so
 * giving the constructor any other object makes the first such call throw InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles;
using Newtonsoft.Json.Linq;
using ObtaRia;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class FibonacciTimeZones : DrawingBase
    {
        public FibonacciTimeZones(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) => InsertMyType();       
        public static string EquivalentDrawing
        {
            get
            {
                // Type.ToString yields the namespace-qualified type name, so the result is
                // "RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.FibonacciIntervalsObject".
                return typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles.FibonacciIntervalsObject).ToString();
            }
        }
        public static List<string> AllowedInitMethods
        {
            get
            {
                // A new list is built on every read, so a caller that changes the returned list
                // does not affect later reads.
                List<string> retVal = new List<string>();
                retVal.Add("=TCFibonacciIntervalCommands.getItem");
                return retVal;
            }
        }

        public override string GetClassName()
        {
            return "cFibonacciTimeZones";
        }

        protected override void FillObjectSpecificParams(JToken jsonData)
        {
            JArray _levels = new JArray();
            // Pens is read with the same index as Split, so Pens needs at least Split.Length
            // entries. An empty Split gives an empty "options" array.
            for (int i = 0; i < ((FibonacciIntervalsObject)_BaseObject).Split.Length; i++)
            {
                // The template is parsed again for each level, so every array entry is an
                // independent token and is not a shared reference.
                JToken _levelObject = JToken.Parse(LevelObjectJSON);
                _levelObject["enabled"] = true;
                // The stored ratio is scaled by 100, so a Split value of 0.618 is written as 61.8.
                _levelObject["level"] = ((FibonacciIntervalsObject)_BaseObject).Split[i] * 100;
                _levelObject["lineInfo"]["color"] = PublishChartService.Instance.ConvertToHex(((FibonacciIntervalsObject)_BaseObject).Pens[i].Color);
                _levelObject["lineInfo"]["width"] = ((FibonacciIntervalsObject)_BaseObject).Pens[i].Width;
                _levelObject["lineInfo"]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((FibonacciIntervalsObject)_BaseObject).Pens[i].DashStyle);
                // The background takes the pen colour together with its own alpha, so no separate
                // transparency setting is applied here.
                var targetColor = ((FibonacciIntervalsObject)_BaseObject).Pens[i].Color;
                _levelObject["lineInfo"]["backgroundColor"] = PublishChartService.Instance.ConvertToRGBA(targetColor);
                // Every level gets the same text size, taken from the one shared ObjectFont.
                _levelObject["textInfo"]["size"] = ((FibonacciIntervalsObject)_BaseObject).ObjectFont.TextFont.Size;              
                _levelObject["textInfo"]["color"] = PublishChartService.Instance.ConvertToHex(((FibonacciIntervalsObject)_BaseObject).Pens[i].Color);
                _levels.Add(_levelObject);
            }
            // Assigning "options" replaces any value already under that key in jsonData.
            jsonData["options"] = _levels;
        }

        public override JToken GetTheme()
        {
            JToken json = JToken.Parse(ThemeTemplate);
            json["lineStyle"]["color"] = PublishChartService.Instance.ConvertToHex(((FibonacciIntervalsObject)_BaseObject).LinePen.Color);
            json["lineStyle"]["width"] = ((FibonacciIntervalsObject)_BaseObject).LinePen.Width;
            json["lineStyle"]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((FibonacciIntervalsObject)_BaseObject).LinePen.DashStyle);
            // Any non-zero LinePen alpha sets "extended" to true, and an alpha of zero sets it to
            // false.
            json["lineStyle"]["extended"] = ((FibonacciIntervalsObject)_BaseObject).LinePen.Alpha != 0;
            // Edge text is shown only while the text brush is not fully transparent.
            json["css"]["showEdgeText"] = ((FibonacciIntervalsObject)_BaseObject).ObjectFont.TextBrush.Alpha != 0;
            // _align stays empty only for a LineAlignment value outside Near, Center and Far.
            String _align = "";
            switch (((FibonacciIntervalsObject)_BaseObject).ObjectFont.LineAlignment)
            {
                case StringAlignment.Near: _align = "top"; break;
                case StringAlignment.Center: _align = "middle"; break;
                case StringAlignment.Far: _align = "bottom"; break;
            }
            json["css"]["verticalAlignment"] = _align;
            json["css"]["horizontalAlignment"] = PublishChartService.Instance.ConvertHorizontalStringAlignmentToWebFormat(((FibonacciIntervalsObject)_BaseObject).ObjectFont.Alignment);

            return json;
        }

        protected override string ThemeTemplate
        {
            // Keys are written with single quotes inside a verbatim string, and Replace turns them
            // into double quotes so JToken.Parse receives standard JSON.
            get => @"{   'lineStyle':{                           
                            'color':'#000000',          
                            'width':'1',                
                            'dash':'Solid',
                            'extended':'true'
                        },
                        'css':{
                            'showEdgetext':'true',
                            'verticalAlignment':'bottom',
                            'horizontalAlignment':'center'
                        } 
                    }".Replace("\'", "\"");
        }
        /// <summary>
        /// This is the per-level defaults; FillObjectSpecificParams overwrites every field in it
        /// for each level.
        /// </summary>
        private string LevelObjectJSON => @"{
                            'enabled':false,
                            'level':0,
                            'lineInfo':{
                                    'color':'#cccccc',
                                    'width':1,
                                    'dash':'Solid',
                                    'backgroundColor':'#FFFFFF'
                            },
                            'textInfo':{
                                    'size':10,
                                    'color': '#cccccc'
                            }
                        }".Replace("\'", "\"");
    }
}
