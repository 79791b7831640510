/*
 * Static helpers that look up a drawing's icon and display name through DrawingsInfoProvider, and
 * reset a drawing to the values of a freshly built instance of its type. DrawingsInfoProvider must
 * be assigned before GetDrawingIcon or GetDrawingName is called, because both dereference it.
 * RestoreDefaults copies properties by reflection and then replaces the text font with the current
 * theme's small font.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLib;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using FontMapper = RalreVel.TickerDrawing.TechnicalDrawing.FontMapper;

namespace ChartControl4.TechnicalDrawings
{
    public sealed class DrawingConfigurations
    {
        public static IDrawingsInfoProvider DrawingsInfoProvider;
        
        /// <summary>
        /// A private constructor means the class is used only through its static members.
        /// </summary>
        private DrawingConfigurations() { }

        public static Image GetDrawingIcon(BaseObject obj)
        {
            if (DrawingsInfoProvider.GetDrawingInfo(obj) == null)
                return null;
            return DrawingsInfoProvider.GetDrawingInfo(obj).Image;
        }

        public static String GetDrawingName(BaseObject obj)
        {
            // Falls back to the runtime class name when the provider has no entry for the drawing.
            if (DrawingsInfoProvider.GetDrawingInfo(obj) == null)
                return obj.GetType().Name;
            return DrawingsInfoProvider.GetDrawingInfo(obj).Text;
        }

        private static void ApplyExtraDefaultSettings(BaseObject obj)
        {
            // apply font from Theme to not violate the idea of Theme.
            PropertyInfo textfm = obj.GetType().GetProperty("TextFontMapper");
            // Drawings without a TextFontMapper property keep the font copied from the defaults.
            if (textfm == null)
                return;
            // The mapper is read, changed and written back through the property, so this still
            // works if FontMapper is a value type.
            FontMapper fm = (FontMapper)(textfm.GetValue(obj, null));
            fm.TextFont = Main.CurrentTheme.SmallFont.NonResizableFont;
            textfm.SetValue(obj, fm, null);
        }


        public static void RestoreDefaults(BaseObject drawing)
        {
            try
            {
                // Needs a public parameterless constructor; if InitMethod is not empty, that
                // public method is invoked with no arguments on the fresh instance.
                object tmpobj = Activator.CreateInstance(drawing.GetType());
                string init = drawing.InitMethod;
                if (init != string.Empty)
                    tmpobj.GetType().GetMethod(init).Invoke(tmpobj, null);

                // Every readable and writable public property is copied from the fresh instance,
                // except LastXLogical, LastYLogical, InitMethod, Tag and Start, which keep the
                // existing drawing's values.
                foreach (PropertyInfo p in drawing.GetType().GetProperties())
                    if (p.CanRead && p.CanWrite && p.Name != "LastXLogical" && p.Name != "LastYLogical"
                        && p.Name != "InitMethod" && p.Name != "Tag" && p.Name != "Start")
                        p.SetValue(drawing, p.GetValue(tmpobj, null), null);

                // Runs after the copy so the theme font overrides the font taken from the fresh
                // instance. Any exception in the try is logged, and properties already copied stay
                // changed.
                ApplyExtraDefaultSettings(drawing);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }
    }
}
