/*
 * Immutable pair of name and value strings, with a shared Empty instance that the static
 * constructor builds from two nulls.
 */
namespace RestSharp
{
    public class NameValuePair
    {
        public static NameValuePair Empty;

        private readonly string _name;

        private readonly string _value;

        public NameValuePair(string name, string value)
        {
            _name = name;
            _value = value;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
        }

        public bool IsEmpty
        {
            get
            {
                // Only Name is tested, so a pair with a null name counts as empty even when Value
                // is set.
                return Name == null;
            }
        }

        static NameValuePair()
        {
            Empty = new NameValuePair(null, null);
        }
    }
}
