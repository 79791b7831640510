/*
 * Converts a Gann square drawing's grid, fan and arc pens into JSON for publishing a chart.
 * FillObjectSpecificParams writes one array per group into ExtParam0, ExtParam1 and ExtParam2,
 * building each entry from a template token. GetFanJson and GetArcJson fill those entries from the
 * pens of the wrapped GannSquareObject. The static key lists, built once by the static constructor
 * and shared by all instances, decide how many entries the fan and arc arrays hold and in what
 * order. GetTheme reports only whether the drawing has a nonzero transparency value.
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{



    using RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans;
    using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Gann Square Fixed drawing
    /// </summary>
    public class GannSquareFixed : DrawingBase
    {

        /// <summary>
        /// Fans drawing parameters
        /// </summary>
        static List<string> fanParams;

        /// <summary>
        /// Arcs drawing parameters
        /// </summary>
        static List<string> arcParams;

        /// <summary>
        /// Initialize the Gann Square Fixed
        /// </summary>
        /// <param name="baseObject">Base object</param>
        /// <param name="areaIndex">Owner Area index</param>
        public GannSquareFixed(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {

        }

        /// <summary>
        /// Runs once, before the first use of the type, so every instance reads the same fanParams
        /// and arcParams lists; nothing shown changes them later.
        /// </summary>
        static GannSquareFixed(){
    
      

            // The order of these keys is the order of the entries in ExtParam1, because the fan
            // loop walks this list from first to last.
            List<string> pams1=new List<string>();
            pams1.Add(@"extparam1");
                pams1.Add(@"extparam2");
                pams1.Add(@"extparam3");
                pams1.Add(@"extparam4");
                pams1.Add(@"extparam5");
                pams1.Add(@"extparam6");
                pams1.Add(@"extparam7");
                pams1.Add(@"extparam8");
                pams1.Add(@"extparam9");
                pams1.Add(@"extparam10");
                pams1.Add(@"extparam11");

            // The field is assigned only after the list is fully filled, so readers never see a
            // partly built list.
            fanParams = pams1;

            // The arc keys go through the string matching in FillObjectSpecificParams, so only
            // their exact text decides which arc index each one can select.
            List<string> pams2=new List<string>();
                            pams2.Add(@"extparam20");
                pams2.Add(@"extparam21");
                pams2.Add(@"extparam22");
                    
                            pams2.Add(@"extparam23");
                    
                            pams2.Add(@"extparam24");
                    
                            pams2.Add(@"extparam25");
                    
                            pams2.Add(@"extparam26");
                    
                            pams2.Add(@"extparam27");
                    
                            pams2.Add(@"extparam28");
                    
                            pams2.Add(@"extparam29");
                    
                            pams2.Add(@"extparam30");

              arcParams = pams2;
        
    }


        /// <summary>
        /// Gets the Drawing internal implementation
        /// </summary>
        public static string EquivalentDrawing
        {
            // Returns the full type name of GannSquareObject, including its namespace.
            get { return typeof(GannSquareObject).ToString(); }
        }

        /// <summary>
        /// Gets the check list
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get 
            { 
                // A new list is built on every read, so a caller that changes the returned list
                // does not affect later reads.
                List<string> AllowedInitMethods = new List<string>();
                AllowedInitMethods.Add("InitGannSquarewithRenkoArc");
                return AllowedInitMethods;
            }
        }

        /// <summary>
        /// Gets the class name
        /// </summary>
        /// <returns></returns>
        public override string GetClassName()
        {
            return "GannSquare";
        }

        /// <summary>
        /// Used to fill the object specific parameters
        /// </summary>
        /// <param name="jsonData">Place holder</param>
        protected override void FillObjectSpecificParams(JToken jsonData)
        {


            //fans
            JArray fans = new JArray(); 
            // Emits one entry per grid pen; GridSplit is read with the same index, so it must be
            // at least as long as GridPens or an IndexOutOfRangeException is thrown.
            for (int i = 0; i < ((GannSquareObject)(_BaseObject)).GridPens.Length; ++i)
            {

                // The template is parsed again for every entry, so each entry is a separate token
                // and setting one entry's fields cannot change another's.
                var fan = JToken.Parse(GetFanTemplate());
                fan["HidePen"] = !((GannSquareObject)(_BaseObject)).GridPens[i].HidePen;
                fan["LineMask"] = ((GannSquareObject)(_BaseObject)).GridSplit[i];
                fan["Format"]["Pen"]["Color"] = PublishChartService.Instance.ConvertToHex(((GannSquareObject)(_BaseObject)).GridPens[i].Color);
                fan["Format"]["Pen"]["Thickness"] = ((GannSquareObject)(_BaseObject)).GridPens[i].Width;
                fan["Format"]["Pen"]["DashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((GannSquareObject)(_BaseObject)).GridPens[i].DashStyle);

                // Color.FromArgb(int, Color) keeps the pen's RGB and replaces its alpha with
                // Transparet, which must lie between 0 and 255 or an ArgumentException is thrown;
                // for example, Transparet 128 on an opaque red pen gives a half-transparent red
                // brush.
                Color c1 = Color.FromArgb(((GannSquareObject)(_BaseObject)).Transparet,((GannSquareObject)(_BaseObject)).GridPens[i].Color);
                fan["Format"]["Brush"]["BrushColor"] = PublishChartService.Instance.ConvertToRGBA(c1);

                fans.Add(fan);

            }

            // The grid array must be assigned only after the loop has filled it.
            jsonData["ExtParam0"] = fans;

            JArray fans1 = new JArray();
            // Each fan key maps to a FanPens index: keys 1, 3 to 9 and 11 map to indexes 0, 1 to 7
            // and 8, and keys 2 and 10 map to -1. The result has 11 entries, and positions 1 and 9
            // are disabled placeholders. For example, extparam11 at position 10 reads FanPens[8],
            // so FanPens and FanSplit need at least nine elements.
            for (int i = 0; i < fanParams.Count; ++i)
            {

                //fill master fans

                string temp = fanParams[i];
                switch (temp)
                {
                    case "extparam1":
                        fans1.Add(GetFanJson(0));
                        break;
                    case "extparam2":
                        fans1.Add(GetFanJson(-1));
                        break;
                    case "extparam3":
                        fans1.Add(GetFanJson(1));
                        break;
                    case "extparam4":
                        fans1.Add(GetFanJson(2));
                        break;
                    case "extparam5":
                        fans1.Add(GetFanJson(3));
                        break;
                    case "extparam6":
                        fans1.Add(GetFanJson(4));
                        break;
                    case "extparam7":
                        fans1.Add(GetFanJson(5));
                        break;
                    case "extparam8":
                        fans1.Add(GetFanJson(6));
                        break;
                    case "extparam9":
                        fans1.Add(GetFanJson(7));
                        break;
                    case "extparam10":
                        fans1.Add(GetFanJson(-1));
                        break;
                    case "extparam11":
                        fans1.Add(GetFanJson(8));
                        break;
                    // Every key in fanParams has a case above, so this branch adds nothing for the
                    // shown list; a new key without a case would be dropped from ExtParam1.
                    default:
                        break;
                }

            }

            jsonData["ExtParam1"] = fans1;

            JArray fans2 = new JArray();
            // Each arc key that matches one of the cases below adds one entry through GetArcJson,
            // with index values from 0 to 10; unmatched keys add nothing.
            for (int i = 0; i < arcParams.Count; ++i)
            {
                string temp = arcParams[i];
                // A null key is skipped rather than dereferenced by the length check.
                if (temp != null)
                {
                    if (temp.Length == 5)
                    {
                        // The fifth character, at index 4, picks a case, and the full string
                        // comparison inside that case then picks the arc index.
                        switch (temp[4])
                        {
                            // 1
                            case '1':
                                if (temp == "extparam24 ")
                                    fans2.Add(GetArcJson(0));
                                else if (temp == "extparam25_")
                                    fans2.Add(GetArcJson(1));
                                break;
                            // 2
                            case '2':
                                if (temp == "extparam26_")
                                    fans2.Add(GetArcJson(3));                               
                                else if (temp =="extparam23")
                                    fans2.Add(GetArcJson(4));
                                break;
                            // 3
                            case '3':
                                if (temp == "extparam30")
                                    fans2.Add(GetArcJson(5));
                                else if (temp == "extparam27")
                                    fans2.Add(GetArcJson(6));
                                break;
                            // 4
                            case '4':
                                if (temp == "extparam28" )
                                        fans2.Add(GetArcJson(7));
                                else if ( temp=="extparam21")
                                    fans2.Add(GetArcJson(8));
                                break;

                            // 5
                            case '5':
                                if (temp == "extparam20")
                                    fans2.Add(GetArcJson(9));
                                else if (temp == "extparam29")
                                    fans2.Add(GetArcJson(10));
                                break;
                        default:
                                break;
                        }
                    }
                    else if (temp.Length == 6)
                    {
                        if(temp=="extparam25 ")
                            fans2.Add(GetArcJson(2));
                    }
                }
            }

            // The arc array holds only the entries that matched, so its length can be smaller than
            // arcParams.Count.
            jsonData["ExtParam2"] = fans2;

       

        }

     



        /// <summary>
        /// Gets the Fan JSon pattern
        /// </summary>
        /// <param name="index">Index of the Fan</param>
        /// <returns>fan json element</returns>
        JToken GetFanJson(int index)
        {
        
            var fan = JToken.Parse(GetFanTemplate());
            // Index -1 returns a disabled entry without touching FanPens, so placeholder positions
            // need no pen behind them.
            if (index == -1)
            {
                fan["Enable"] = false;
                return fan;
            }

            // Enable is the inverse of HidePen, so a hidden pen is published as disabled.
            fan["Enable"] = !((GannSquareObject)(_BaseObject)).FanPens[index].HidePen;
            fan["LineMask"] = ((GannSquareObject)(_BaseObject)).FanSplit[index];
            fan["Format"]["Pen"]["Color"] = PublishChartService.Instance.ConvertToHex(((GannSquareObject)(_BaseObject)).FanPens[index].Color);
            fan["Format"]["Pen"]["Thickness"] = ((GannSquareObject)(_BaseObject)).FanPens[index].Width;
            fan["Format"]["Pen"]["DashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((GannSquareObject)(_BaseObject)).FanPens[index].DashStyle);
            
            // As with the grid entries, the brush uses the fan pen's color with Transparet as its
            // alpha, which must lie between 0 and 255.
            Color c1 = Color.FromArgb(((GannSquareObject)(_BaseObject)).Transparet, ((GannSquareObject)(_BaseObject)).FanPens[index].Color);
            fan["Format"]["Brush"]["BrushColor"] = PublishChartService.Instance.ConvertToRGBA(c1);
            
            return fan;

        }

        /// <summary>
        /// Gets the Arc Json pattern
        /// </summary>
        /// <param name="index">Arc index</param>
        /// <returns>Arc JSon pattern</returns>
        JToken GetArcJson(int index)
        {
                  
            // Builds an entry the same way as GetFanJson but reads ArcPens and ArcSplit, so both
            // arrays must be longer than the largest index passed in.
            var fan = JToken.Parse(GetFanTemplate());
            if (index == -1)
            {
                fan["Enable"] = false;
                return fan;
            }

            // A hidden arc pen is published with Enable set to false.
            fan["Enable"] = !((GannSquareObject)(_BaseObject)).ArcPens[index].HidePen;
            fan["LineMask"] = ((GannSquareObject)(_BaseObject)).ArcSplit[index];
            fan["Format"]["Pen"]["Color"] = PublishChartService.Instance.ConvertToHex(((GannSquareObject)(_BaseObject)).ArcPens[index].Color);
            fan["Format"]["Pen"]["Thickness"] = ((GannSquareObject)(_BaseObject)).ArcPens[index].Width;
            fan["Format"]["Pen"]["DashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((GannSquareObject)(_BaseObject)).ArcPens[index].DashStyle);

            // The arc brush uses the arc pen's color with Transparet as its alpha.
            Color c1 = Color.FromArgb(((GannSquareObject)(_BaseObject)).Transparet, ((GannSquareObject)(_BaseObject)).ArcPens[index].Color);
            fan["Format"]["Brush"]["BrushColor"] = PublishChartService.Instance.ConvertToRGBA(c1);

            return fan;

        }

        /// <summary>
        /// Gets the Gann Square theme options
        /// </summary>
        /// <returns></returns>
        public override JToken GetTheme()
        {
            // The template is an empty object, so this single flag is the whole theme.
            JToken theme = JToken.Parse(ThemeTemplate);

            // The flag is true for any nonzero Transparet; for example, 0 gives false and 1 or 255
            // gives true.
            theme["#INVISIBLEZONE"] = ((GannSquareObject)(_BaseObject)).Transparet != 0;

            return theme;
        }

        /// <summary>
        /// The drawing theme template
        /// </summary>
        protected override string ThemeTemplate
        {
            get { return "{}"; }
        }

        /// <summary>
        /// Gets the fan and arc template
        /// </summary>
        /// <returns>fan template</returns>
        private string GetFanTemplate()
        {
            return "FanTemplate";
        }
    }
}
