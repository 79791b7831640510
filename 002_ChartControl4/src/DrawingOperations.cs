/*
 * Reflection helpers for chart drawing objects: they compare two objects of the same type by their
 * readable and writable properties, copy such properties from one object to another, and condense
 * a collection of drawing objects into a hash string. CopyObject passes every value that is not an
 * enum, primitive or string through CloneSubObject, so pen, brush and font mappers and arrays
 * become separate copies instead of shared instances. GenerateIndentity looks up optional
 * properties by name on each object, so each type contributes only the values it exposes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using TickerChartLib;

using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

using Common;

using System.Security.Cryptography;
using RalreVel.TickerDrawing.TechnicalDrawing;
using FontMapper = RalreVel.TickerDrawing.TechnicalDrawing.FontMapper;


namespace ChartControl4
{
    public class DrawingOperations
    {
        /// <summary>
        /// Returns true only when both arguments are non-null, have exactly the same runtime type,
        /// and hold equal values in every property that can be both read and written. Read-only and
        /// write-only properties are not compared.
        /// </summary>
        public static bool AreEqual(object obj1, object obj2)
        {
            if (obj1 == null || obj2 == null) return false;
            if (obj1.GetType().Equals(obj2.GetType()) == false) return false;

            PropertyInfo[] posInfo1 = obj1.GetType().GetProperties();

            foreach (PropertyInfo pi in posInfo1)
            {
                if (pi.CanRead && pi.CanWrite)
                {
                    PropertyInfo piClone = obj1.GetType().GetProperty(pi.Name);
                    if (piClone != null)
                    {
                        // Enums, primitives and strings are compared by value. A null on only one
                        // side makes the pair unequal, and two nulls pass.
                        if (pi.PropertyType.IsEnum || pi.PropertyType.IsPrimitive || pi.PropertyType.Equals(typeof(string)))
                        {
                            object objVal = pi.GetValue(obj1, null);
                            object objVal2 = pi.GetValue(obj2, null);

                            if (!(objVal == null && objVal2 == null) && !object.Equals(objVal, objVal2)) return false;
                        }
                        else
                        {
                            // Other property types also go through object.Equals, so mapper or
                            // array values count as equal only if that type's Equals says so. For
                            // arrays this means the same instance.
                            object objVal2 = pi.GetValue(obj1, null);
                            object objVal = pi.GetValue(obj2, null);
                            if (object.Equals(objVal2, objVal) == false) return false;
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Does nothing if either argument is null. Properties are matched by name, so copyFrom may
        /// be of a different type. Each same-named property must return a value that SetValue can
        /// assign to copyTo's property type.
        /// </summary>
        public static void CopyObject(object copyTo, object copyFrom)
        {
            if (copyTo == null || copyFrom == null) return;
            
            PropertyInfo[] posInfoClone = copyTo.GetType().GetProperties();

            foreach (PropertyInfo pi in posInfoClone)
            {
                if (pi.CanRead && pi.CanWrite)
                {
                    PropertyInfo propinfo = copyFrom.GetType().GetProperty(pi.Name);
                    if (propinfo != null)
                    {
                        if (pi.PropertyType.IsEnum || pi.PropertyType.IsPrimitive || pi.PropertyType.Equals(typeof(string)))
                        {
                            object objVal = propinfo.GetValue(copyFrom, null);
                            // A null source value is skipped, so the destination keeps whatever it
                            // already held instead of being cleared.
                            if (objVal != null)
                            {
                                pi.SetValue(copyTo, objVal, null);
                            }
                        }
                        else
                        {
                            object objVal = propinfo.GetValue(copyFrom, null);
                            if (objVal != null)
                            {
                                // These values go through CloneSubObject so the destination does
                                // not share a mutable mapper or array with the source.
                                pi.SetValue(copyTo, DrawingOperations.CloneSubObject(objVal), null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes a separate copy of the pen, brush and font mappers and of arrays (a shallow one for
        /// array types not listed); any other value is returned as the same instance.
        /// </summary>
        private static object CloneSubObject(object obj )
        {
            object result = null;

            // An array type not matched below is copied with a shallow array clone.
            if (obj.GetType().IsArray)
            {
                // Each pen in the array is cloned in turn, so changing a pen in the copy leaves
                // the source pens unchanged.
                if (obj is PenMapper[])
                {
                    PenMapper[] arr1 = (PenMapper[])obj;
                    PenMapper[] arrclone1 = new PenMapper[arr1.Length];

                    for (int i = 0; i <= arrclone1.Length - 1; i++)
                    {
                        arrclone1[i] = (PenMapper)CloneSubObject(arr1[i]);
                    }
                    result = arrclone1;
                }
                else if (obj is System.Drawing.PointF[])
                {
                    System.Drawing.PointF[] arr1 = (System.Drawing.PointF[])obj;
                    System.Drawing.PointF[] arrclone1 = new System.Drawing.PointF[arr1.Length];

                    for (int i = 0; i <= arrclone1.Length - 1; i++)
                    {
                        // PointF is a struct, so plain assignment copies each point.
                        arrclone1[i] = arr1[i];
                    }
                    result = arrclone1;
                }
                else if (obj is float[])
                {
                    float[] arr1 = (float[])obj;
                    float[] arrclone1 = new float[arr1.Length];

                    for (int i = 0; i <= arrclone1.Length - 1; i++)
                    {
                        arrclone1[i] = arr1[i];
                    }
                    result = arrclone1;
                }
                else if (obj is ObjectPoint[])
                {
                    // For these types a method named Clone is invoked by name through ObjectUtils,
                    // and its result is used as the copy.
                    result = ObjectUtils.CallMethodWithResult(obj, null, "Clone");
                }
                else if (obj is ObjectIntervals)
                {
                    result = ObjectUtils.CallMethodWithResult(obj, null, "Clone");
                }
                else if (obj is string[])
                {
                    result = ObjectUtils.CallMethodWithResult(obj, null, "Clone");
                }
                else if (obj is bool[])
                {
                    result = ObjectUtils.CallMethodWithResult(obj, null, "Clone");
                }
                else
                {
                    result = ((Array)obj).Clone();
                }
            }
            else
            {
                // The result starts as the same instance. Only the three mapper types below are
                // replaced by their own Clone results. Anything else, such as a boxed value or
                // another class, stays shared.
                result = obj;

                if (obj is PenMapper)
                {
                    result = ((PenMapper)obj).Clone();
                }
                else if (obj is BrushMapper)
                {
                    result = ((BrushMapper)obj).Clone();
                }
                else if (obj is FontMapper)
                {
                    result = ((FontMapper)obj).Clone();
                }
                
            }

            return result;
        }

        /// <summary>
        /// Builds a signature string from the collection and returns its hash from
        /// CryptographyUtils.ComputeMD5. Two collections whose appended values match give the same
        /// result, and any property not appended below does not affect it.
        /// </summary>
        public static string GenerateIndentity(ObjectCollection objects)
        {
            StringBuilder sb = new StringBuilder();

            // The count leads the string, so adding or removing an object changes the result even
            // if the other objects are untouched.
            sb.Append(objects.Count);

            // These are names of optional properties appended at the end of each object's part. A
            // name that the object's type lacks is skipped.
            List<string> indextedProperty = new List<string>();
            indextedProperty.Add("Path");
            indextedProperty.Add("Top");
            indextedProperty.Add("Left");
            indextedProperty.Add("Right");
            indextedProperty.Add("Bottom");
            indextedProperty.Add("Line");
            indextedProperty.Add("Visible");
            indextedProperty.Add("VisibleOutsideOfArea");
            indextedProperty.Add("SelLimitsRight");
            indextedProperty.Add("SelLimitsLeft");
            indextedProperty.Add("SelLimitsSkinR");
            indextedProperty.Add("SelLimitsSkinL");
            indextedProperty.Add("SelLimitsSkinHeight");
            indextedProperty.Add("SelLimitsSkinWidth");
            indextedProperty.Add("SelLimitsSkinTop");
            indextedProperty.Add("SelLimitsSkinBottom");
            indextedProperty.Add("LeftText");
            indextedProperty.Add("TopText");
            indextedProperty.Add("RightText");
            indextedProperty.Add("BottomText");

            foreach (BaseObject curObject in objects)
            {
                // Type name and AreaID come first, so two objects of different types or areas at
                // the same points give different text.
                sb.Append(curObject.GetType().Name);
                sb.Append(curObject.AreaID);

                foreach(ObjectPoint pt in curObject.ControlPoints)
                {
                    sb.Append(ConversionUtils.ToString(pt));
                }

                // These are looked up by name because only some drawing types have them. A null
                // PropertyInfo skips the matching block below.
                PropertyInfo property1 = curObject.GetType().GetProperty("LinePenMapper");
                PropertyInfo property2 = curObject.GetType().GetProperty("LinePenMapperArr");
                PropertyInfo property3 = curObject.GetType().GetProperty("FillBrushMapper");
                PropertyInfo property4 = curObject.GetType().GetProperty("TextFontMapper");
                PropertyInfo property5 = curObject.GetType().GetProperty("Interval");
                PropertyInfo property6 = curObject.GetType().GetProperty("Indentation");

                if (property1 != null)
                {
                    // Only the line pen's colour, width, alpha and dash style count toward the
                    // signature.
                    PenMapper pen = (PenMapper)property1.GetValue(curObject, null);
                    sb.Append(ConversionUtils.ToString(pen.Color));
                    sb.Append(pen.Width);
                    sb.Append(pen.Alpha);
                    sb.Append(ConversionUtils.ToString(pen.DashStyle));
                }

                if (property3 != null)
                {
                    BrushMapper brush = (BrushMapper)property3.GetValue(curObject, null);
                    sb.Append(ConversionUtils.ToString(brush.Color));
                    sb.Append(brush.Alpha);
                }

                if (property4 != null)
                {
                    FontMapper font = (FontMapper)property4.GetValue(curObject, null);
                    sb.Append(ConversionUtils.ToString(font.TextBrush.Color));
                    sb.Append(font.TextBrush.Alpha);
                    sb.Append(font.XmlTextFont);
                }

                // For pen arrays only dash style, colour and width are appended; alpha is not.
                if (property2 != null)
                {
                    PenMapper[] pens = (PenMapper[])property2.GetValue(curObject, null);
                    foreach (PenMapper pen in pens)
                    {
                        sb.Append(ConversionUtils.ToString(pen.DashStyle));
                        sb.Append(ConversionUtils.ToString(pen.Color));
                        sb.Append(pen.Width);
                    }
                }

                if (property5 != null)
                {
                    float[] vals = (float[])property5.GetValue(curObject, null);
                    foreach (float val in vals)
                    {
                        // A separator follows each value so that neighbouring numbers cannot run
                        // together. For example, intervals {1, 23} and {12, 3} give
                        // "1qwqwe23qwqwe" and "12qwqwe3qwqwe" instead of the same "123".
                        // Append(float) formats with the current culture, so the same values can
                        // give different text under different cultures.
                        sb.Append(val);
                        sb.Append("qwqwe");
                    }
                }

                if (property6 != null)
                {
                    float[] vals = (float[])property6.GetValue(curObject, null);
                    foreach (float val in vals)
                    {
                        sb.Append(val);
                        // Indentation uses a different separator from Interval, so values that
                        // move from one array to the other still change the string.
                        sb.Append("asdasd");
                    }
                }

                foreach (string pname in indextedProperty)
                {
                    PropertyInfo propertyVisible = curObject.GetType().GetProperty(pname);

                    if (propertyVisible != null)
                    {
                        // Appends the value's ToString text. A null value appends nothing, so null
                        // and an empty string give the same text here.
                        sb.Append(propertyVisible.GetValue(curObject, null));
                    }
                }
            }

            return CryptographyUtils.ComputeMD5(sb.ToString());
        }
    }
}
