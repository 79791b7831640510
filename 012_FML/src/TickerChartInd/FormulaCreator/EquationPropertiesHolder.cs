/*
 * Holds one formula line's drawing settings (colors, dash style, width, render and dot kind,
 * conditional formats), sets defaults on construction, and gives a shallow Clone plus equality and
 * hashing over the same fields, so a clone equals its source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using TickerChartLib;
using Common;

namespace TickerChartInd.FormulaCreator
{
    public class EquationPropertiesHolder : ICloneable
    {
        public FormulaRenderType RenderType { get; set; }
        public FormulaType FormulaType { get; set; }
        public FormulaDot Dot { get; set; }
        public Color FormulaUpColor { get; set; }
        public Color FormulaDownColor { get; set; }
        public DashStyle DashStyle { get; set; }
        public int LineWidth { get; set; }
        public List<CustomIndicatorFormatInfo> ConditionFormats { get; set; }

        /// <summary>
        /// RenderType and Dot are not set here, so they keep their enum's zero value.
        /// </summary>
        public EquationPropertiesHolder()
        {
            FormulaUpColor = Color.Green;
            FormulaDownColor = Color.Red;
            LineWidth = 1;
            DashStyle = DashStyle.Solid;
            FormulaType = FormulaType.Formula;
            DashStyle = DashStyle.Solid;
            ConditionFormats = new List<CustomIndicatorFormatInfo>();
        }

        #region ICloneable Members

        public object Clone()
        {
            // Only the list reference is copied, so the clone and its source share one
            // ConditionFormats list and changes to that list show in both.
            return new EquationPropertiesHolder
            {
                FormulaUpColor = FormulaUpColor,
                FormulaDownColor = FormulaDownColor,
                FormulaType = FormulaType,
                LineWidth = LineWidth,
                DashStyle = DashStyle,
                RenderType = RenderType,
                Dot = Dot,
                ConditionFormats = ConditionFormats
            };
        }
        #endregion


        protected bool Equals(EquationPropertiesHolder other)
        {
            // ConditionFormats is compared by reference, so two holders whose lists have equal
            // contents but are separate instances are unequal.
            return RenderType == other.RenderType && FormulaType == other.FormulaType && Dot == other.Dot && FormulaUpColor.Equals(other.FormulaUpColor) && FormulaDownColor.Equals(other.FormulaDownColor) && LineWidth == other.LineWidth && DashStyle == other.DashStyle && ReferenceEquals(ConditionFormats, other.ConditionFormats);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime type must match, so a derived instance never equals a base one.
            if (obj.GetType() != GetType()) return false;
            return Equals((EquationPropertiesHolder)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 397 and XORs in the next field, wrapping on overflow;
                // e.g. with RenderType as 2 and FormulaType as 1 the hash becomes 2*397 ^ 1 = 795.
                var hashCode = (int)RenderType;
                hashCode = (hashCode * 397) ^ (int)FormulaType;
                hashCode = (hashCode * 397) ^ (int)Dot;
                hashCode = (hashCode * 397) ^ FormulaUpColor.GetHashCode();
                hashCode = (hashCode * 397) ^ FormulaDownColor.GetHashCode();
                hashCode = (hashCode * 397) ^ LineWidth;
                hashCode = (hashCode * 397) ^ (int)DashStyle;
                // List does not override GetHashCode, so this hashes the list instance, matching
                // the reference comparison in Equals.
                hashCode = (hashCode * 397) ^ ConditionFormats.GetHashCode();
                return hashCode;
            }
        }
    }
}
