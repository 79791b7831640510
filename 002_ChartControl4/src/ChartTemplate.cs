/*
 * Loads and saves chart templates as clsTemplateProperties files at the given path, using the
 * properties reader and writer. Loading sends old-format files to OldFormatChartContentHandler and
 * applies the ChartPersistor of all other files to the chart control. Both directions blank
 * TechnicalDrawingsXml, so templates carry chart settings without drawings. Any exception in
 * either method is logged through ServerLogger and not rethrown, so callers get no signal of
 * failure.
 */
using System;
using TickerChartLib;
using TickerChartLive_Properties;
using Common.ServerLogger;

namespace ChartControl4
{
    public class ChartTemplate
    {
        public void LoadTemplate(string templatePath, TickerChartChartControl lChartControl)
        {
           
            try
            {
                TickerChartLive_Properties.clsProperties properties;
                TickerChartLive_Properties.clsPropertiesReadWrite.ReadProperties(typeof(TickerChartLive_Properties.clsTemplateProperties), templatePath, out properties);
                // The cast relies on the file having been read as clsTemplateProperties, the type
                // passed to ReadProperties.
                TickerChartLive_Properties.clsTemplateProperties templateProperties = (TickerChartLive_Properties.clsTemplateProperties)properties;               

                if (OldFormatChartContentHandler.UseOldFormatProperties(templateProperties))
                {
                    OldFormatChartContentHandler.LoadOldFormatChartPersistor(lChartControl, templateProperties);
                }
                else
                {
                    //clear technical drawings to prevent extra read of drawings
                    templateProperties.ChartPersistor.TechnicalDrawingsXml = String.Empty;

                    lChartControl.ApplyTemplate(templateProperties.ChartPersistor);
                }
               
            }
            catch(Exception ex)
            {
                ServerLogger.Instance.LogError(ex);              
            }
       
        }

        public void SaveTemplate(string templatePath, TickerChartChartControl lChartControl)
        {
            try
            {
                clsTemplateProperties templateProperties = new clsTemplateProperties();

                templateProperties.ChartPersistor = lChartControl.ChartPersistor;
                //clear technical drawings to prevent extra saves of technical drawings
                templateProperties.ChartPersistor.TechnicalDrawingsXml = String.Empty;

                TickerChartLive_Properties.clsProperties properties = templateProperties;
                // WriteProperties takes the properties by reference, which is why a local of the
                // base type is used.
                TickerChartLive_Properties.clsPropertiesReadWrite.WriteProperties(ref properties, templatePath);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);               
            }
        }
    }
}
