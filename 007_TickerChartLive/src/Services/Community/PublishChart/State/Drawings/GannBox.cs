/*
 * Turns the GannBoxObject held in _BaseObject into published-chart JSON made of two level arrays
 * and a theme. FillObjectSpecificParams builds "priceOptions" from Split with Pens, and
 * "timeOptions" from TimeSplit with TimePens. Each entry comes from a freshly parsed
 * LevelObjectJSON, and its background alpha is replaced by Transparet. GetTheme takes the outline
 * colour from the application's current theme, not from the object, and turns Transparet into the
 * background and extension flags. It also compares the two control points to choose which label
 * goes at each edge, so the labels follow the direction in which the box was drawn. Every member
 * casts _BaseObject to GannBoxObject.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class GannBox : DrawingBase
    {
        public GannBox(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) => InsertMyType();
        public static string EquivalentDrawing
        {
            get
            {
                // GannBoxObject is resolved through the using directives, so ToString returns its
                // namespace-qualified name.
                return typeof(GannBoxObject).ToString();
            }
        }
        public static List<string> AllowedInitMethods
        {
            get
            {
                // A new list is built on every read, so a caller that changes it does not affect
                // later reads.
                List<string> retVal = new List<string>();
                retVal.Add("=TCGannBoxSettings.getItem");
                return retVal;
            }
        }

        public override string GetClassName()
        {
            return "cGannBox";
        }

        protected override void FillObjectSpecificParams(JToken jsonData)
        {           
            // _timeLevels is only declared here; it is assigned after the price loop has finished.
            JArray _priceLevels = new JArray(), _timeLevels; 
            // Pens is read with the same index as Split, so Pens needs at least Split.Length
            // entries. An empty Split gives an empty "priceOptions" array.
            for (int i = 0; i < ((GannBoxObject)_BaseObject).Split.Length; i++)
            {
                JToken _levelObject = JToken.Parse(LevelObjectJSON);
                _levelObject["enabled"] = true;
                // The level is written unscaled, unlike the Fibonacci drawing, which multiplies
                // its values by 100.
                _levelObject["level"]= ((GannBoxObject)_BaseObject).Split[i];
                _levelObject["lineInfo"]["color"] = PublishChartService.Instance.ConvertToHex(((GannBoxObject)_BaseObject).Pens[i].Color);
                _levelObject["lineInfo"]["width"] = ((GannBoxObject)_BaseObject).Pens[i].Width;
                _levelObject["lineInfo"]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((GannBoxObject)_BaseObject).Pens[i].DashStyle);
                // Color.FromArgb(alpha, baseColor) keeps the pen's RGB and replaces its alpha. For
                // example, Transparet 64 with a red pen gives RGB 255,0,0 at alpha 64. A
                // Transparet outside 0–255 makes this call throw ArgumentException.
                Color targetColor = Color.FromArgb(((GannBoxObject)_BaseObject).Transparet, ((GannBoxObject)_BaseObject).Pens[i].Color);
                _levelObject["lineInfo"]["backgroundColor"] = PublishChartService.Instance.ConvertToRGBA(targetColor);
                _levelObject["textInfo"]["size"] = ((GannBoxObject)_BaseObject).ObjectFont.TextFont.Size;
                _levelObject["textInfo"]["color"] = PublishChartService.Instance.ConvertToHex(((GannBoxObject)_BaseObject).Pens[i].Color);
                // Price-level text is always placed centred vertically and at the near horizontal
                // edge, whatever ObjectFont's alignment is.
                _levelObject["textInfo"]["verticalAlignment"] = PublishChartService.Instance.ConvertVerticalStringAlignmentToWebFormat(StringAlignment.Center);
                _levelObject["textInfo"]["horizontalAlignment"] = PublishChartService.Instance.ConvertHorizontalStringAlignmentToWebFormat(StringAlignment.Near);
                _priceLevels.Add(_levelObject);
            }          
            jsonData["priceOptions"] = _priceLevels;

            _timeLevels = new JArray();
            // TimePens is read with the same index as TimeSplit, so it needs at least
            // TimeSplit.Length entries.
            for (int i = 0; i < ((GannBoxObject)_BaseObject).TimeSplit.Length; i++)
            {
                JToken _levelObject = JToken.Parse(LevelObjectJSON);
                _levelObject["enabled"] = true;
                _levelObject["level"] = ((GannBoxObject)_BaseObject).TimeSplit[i];
                _levelObject["lineInfo"]["color"] = PublishChartService.Instance.ConvertToHex(((GannBoxObject)_BaseObject).TimePens[i].Color);
                _levelObject["lineInfo"]["width"] = ((GannBoxObject)_BaseObject).TimePens[i].Width;
                _levelObject["lineInfo"]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((GannBoxObject)_BaseObject).TimePens[i].DashStyle);
                Color targetColor = Color.FromArgb(((GannBoxObject)_BaseObject).Transparet, ((GannBoxObject)_BaseObject).TimePens[i].Color);
                _levelObject["lineInfo"]["backgroundColor"] = PublishChartService.Instance.ConvertToRGBA(targetColor);
                _levelObject["textInfo"]["size"] = ((GannBoxObject)_BaseObject).ObjectFont.TextFont.Size;
                _levelObject["textInfo"]["color"] = PublishChartService.Instance.ConvertToHex(((GannBoxObject)_BaseObject).TimePens[i].Color);
                // Time-level text alignment is written as fixed web strings and does not pass
                // through the converter methods.
                _levelObject["textInfo"]["verticalAlignment"] = "bottom";
                _levelObject["textInfo"]["horizontalAlignment"] = "right";

                _timeLevels.Add(_levelObject);
            }
            jsonData["timeOptions"] = _timeLevels;
        }

        public override JToken GetTheme()
        {
            JToken json = JToken.Parse(ThemeTemplate);
            // Every Gann box gets the same outline: the current theme's default drawing colour,
            // width 1 and a solid dash.
            json["lineStyle"]["color"] = PublishChartService.Instance.ConvertToHex(ObtaRia.Main.CurrentTheme.ChartDrawings_DefaultColor);
            json["lineStyle"]["width"] = 1;
            json["lineStyle"]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(DashStyle.Solid);

            // Both flags follow Transparet alone. Any non-zero value enables both the background
            // and the extension, and zero disables both.
            json["lineStyle"]["enableBackground"] = ((GannBoxObject)_BaseObject).Transparet != 0;
            json["lineStyle"]["extended"] = ((GannBoxObject)_BaseObject).Transparet != 0;

            // setting label location depends on boundaries 
            json["lable"]["TL"] = _BaseObject.ControlPoints[0].Y > _BaseObject.ControlPoints[1].Y ? ((GannBoxObject)_BaseObject).TopLable : ((GannBoxObject)_BaseObject).BottomLable;
            // When ControlPoints[0].Y is greater than ControlPoints[1].Y, both top corners get
            // TopLable and both bottom corners get BottomLable; otherwise the two are swapped.
            // With points at Y 10 and Y 2, TL/TR get TopLable; with Y 2 and Y 10, TL/TR get
            // BottomLable.
            json["lable"]["TR"] = _BaseObject.ControlPoints[0].Y > _BaseObject.ControlPoints[1].Y ? ((GannBoxObject)_BaseObject).TopLable : ((GannBoxObject)_BaseObject).BottomLable;
            json["lable"]["BL"] = _BaseObject.ControlPoints[0].Y > _BaseObject.ControlPoints[1].Y ? ((GannBoxObject)_BaseObject).BottomLable : ((GannBoxObject)_BaseObject).TopLable;
            json["lable"]["BR"] = _BaseObject.ControlPoints[0].Y > _BaseObject.ControlPoints[1].Y ? ((GannBoxObject)_BaseObject).BottomLable : ((GannBoxObject)_BaseObject).TopLable;
            // The same swap is applied on X. If the first point's X is larger, RC and BC get
            // RightLable while LC and MC get LeftLable; otherwise each pair takes the other label.
            // ControlPoints must hold at least two points, or these reads throw.
            json["lable"]["RC"] = _BaseObject.ControlPoints[0].X > _BaseObject.ControlPoints[1].X ? ((GannBoxObject)_BaseObject).RightLable : ((GannBoxObject)_BaseObject).LeftLable;
            json["lable"]["BC"] = _BaseObject.ControlPoints[0].X > _BaseObject.ControlPoints[1].X ? ((GannBoxObject)_BaseObject).RightLable : ((GannBoxObject)_BaseObject).LeftLable;
            json["lable"]["LC"] = _BaseObject.ControlPoints[0].X > _BaseObject.ControlPoints[1].X ? ((GannBoxObject)_BaseObject).LeftLable : ((GannBoxObject)_BaseObject).RightLable;
            json["lable"]["MC"] = _BaseObject.ControlPoints[0].X > _BaseObject.ControlPoints[1].X ? ((GannBoxObject)_BaseObject).LeftLable : ((GannBoxObject)_BaseObject).RightLable;

            return json;
        }

        protected override string ThemeTemplate
        {
            // The placeholder values are all overwritten by GetTheme. The quote replacement makes
            // the template valid JSON for JToken.Parse.
            get => @" {   
                        'lineStyle':{                           
                            'color':'#000000',          
                            'width':'1',                
                            'dash':'Solid',             
                            'enableBackground':1,       
                            'extended':1                
                        },
                        'lable':{
                            'TL':1,
                            'TR':1,
                            'BL':1,
                            'BR':1,
                            'RC':1,
                            'BC':1,
                            'LC':1,
                            'MC':1
                        }
                    }".Replace("\'", "\"");
        }

        #region private members
        /// <summary>
        /// This is the per-level defaults, parsed once for each level in both loops; every field in
        /// it is overwritten there.
        /// </summary>
        private string LevelObjectJSON => @"{
                            'enabled':false,
                            'level':0,
                            'lineInfo':{
                                    'color':'#cccccc',
                                    'width':1,
                                    'dash':'Solid',
                                    'backgroundColor':'#000000'
                            },
                            'textInfo':{
                                    'size':10,
                                    'color': '#cccccc'
                            }
                    }".Replace("\'", "\"");
        #endregion

    }
}
