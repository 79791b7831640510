/*
 * Identifies which technical drawing to create: its type, the name of an init method and an
 * optional tag. Equality compares all three and treats a null tag and an empty tag as the same.
 * GetHashCode applies the same rule, so equal instances hash alike and work as dictionary keys.
 */
using System;
using System.Collections.Generic;

namespace ChartControl4.TechnicalDrawings
{
    public class clsTechnicalDrawingParams
    {

        private Type _ObjectType;

        public Type ObjectType
        {
            get { return _ObjectType; }
            set { _ObjectType = value; }
        }


        private string _InitMethod;

        public string InitMethod
        {
            get { return _InitMethod; }
            set { _InitMethod = value; }
        }


        private string _ObjectTag;

        public string ObjectTag
        {
            get { return _ObjectTag; }
            set { _ObjectTag = value; }
        }

        public clsTechnicalDrawingParams(object type, string method)
        { 
            // The cast throws InvalidCastException when type is not a Type; null passes through.
            this.ObjectType = (Type)type;
            this.InitMethod = method;
        }

        public clsTechnicalDrawingParams(object type, string method, string tag)
        {
            this.ObjectType = (Type)type;
            this.InitMethod = method;
            this.ObjectTag = tag;
        }


        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is clsTechnicalDrawingParams)) return false;
            clsTechnicalDrawingParams other = (clsTechnicalDrawingParams)obj;
            // A tag of "" and a tag of null compare equal, but InitMethod gets no such treatment,
            // so "" and null methods differ.
            string myTag = string.IsNullOrEmpty(this.ObjectTag) ? null : this.ObjectTag;
            string otherTag = string.IsNullOrEmpty(other.ObjectTag) ? null : other.ObjectTag;
            return Object.Equals(this.ObjectType, other.ObjectType) &&
                   String.Equals(this.InitMethod, other.InitMethod) &&
                   String.Equals(myTag,otherTag);
        }

        public override int GetHashCode()
        {
            string tag = string.IsNullOrEmpty(this.ObjectTag) ? null : this.ObjectTag;
            // Combines the hashes with 17 and 31, unchecked so overflow wraps instead of throwing.
            // The default comparers hash null to 0, which keeps the result in line with Equals.
            return unchecked(((17 * 31 + EqualityComparer<Type>.Default.GetHashCode(this.ObjectType)) * 31 +
                   EqualityComparer<string>.Default.GetHashCode(this.InitMethod)) * 31 +
                   EqualityComparer<string>.Default.GetHashCode(tag));
        }
    }
}
