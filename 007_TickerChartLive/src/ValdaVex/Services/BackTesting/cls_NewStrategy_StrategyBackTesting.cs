/*
 * Holds the fields for a new strategy using lower-case, underscore-separated property names, with
 * active as a bool and run_on_open as an int rather than the strings used by cls_BackTesting_Info.
 * The constructor sets defaults so that a new object starts active, has run_on_open set to 0, and
 * has an empty stops list that is ready to add to. Everything else starts at its language default:
 * strings are null, and secured and is_followed are false. Renaming a property changes the member
 * name that any code reading properties by name will see.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.BackTesting
{
    public class cls_NewStrategy_StrategyBackTesting
    {
        private string _id;
        private bool _active;
        private string _title;
        private string _dataInterval;
        private string _inEquation;
        private string _inEquationDescription;
        private string _outEquation;
        private string _outEquationDescription;
        /// <summary>
        /// An int, unlike the string RunOnOpen in cls_BackTesting_Info; the constructor sets it to
        /// 0.
        /// </summary>
        private int _runOnOpen;
        private bool _secured;
        private bool _isFollowed;
        private List<cls_StrategyBackTesting_Stop> _stops;

        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public bool active
        {
            get
            {
                return _active;
            }
            set
            {
                _active = value;
            }
        }

        public string title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        public string data_interval
        {
            get
            {
                return _dataInterval;
            }
            set
            {
                _dataInterval = value;
            }
        }

        public string in_equation
        {
            get
            {
                return _inEquation;
            }
            set
            {
                _inEquation = value;
            }
        }

        public string in_equation_description
        {
            get
            {
                return _inEquationDescription;
            }
            set
            {
                _inEquationDescription = value;
            }
        }

        public string out_equation
        {
            get
            {
                return _outEquation;
            }
            set
            {
                _outEquation = value;
            }
        }

        public string out_equation_description
        {
            get
            {
                return _outEquationDescription;
            }
            set
            {
                _outEquationDescription = value;
            }
        }

        public int run_on_open
        {
            get
            {
                return _runOnOpen;
            }
            set
            {
                _runOnOpen = value;
            }
        }

        public bool secured
        {
            get
            {
                return _secured;
            }
            set
            {
                _secured = value;
            }
        }

        public bool is_followed
        {
            get
            {
                return _isFollowed;
            }
            set
            {
                _isFollowed = value;
            }
        }

        public List<cls_StrategyBackTesting_Stop> stops
        {
            get
            {
                return _stops;
            }
            set
            {
                _stops = value;
            }
        }

        /// <summary>
        /// Because of these defaults, a freshly built object can have stops added without a null
        /// check, and active reads true until someone changes it.
        /// </summary>
        public cls_NewStrategy_StrategyBackTesting()
        {
            // Goes through the public setter; a caller can still assign null later, and after that
            // adding stops would fail.
            stops = new List<cls_StrategyBackTesting_Stop>();
            run_on_open = 0;
            active = true;
        }
    }
}
