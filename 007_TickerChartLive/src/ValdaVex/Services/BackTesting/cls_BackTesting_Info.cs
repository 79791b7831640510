/*
 * Describes one trading strategy: its entry and exit equations and their descriptions, data
 * interval, group and user ids, Active and RunOnOpen flags held as strings, a list of stop
 * settings, timestamps, and secured and followed flags. The parameterless constructor leaves every
 * field at its default, and the full constructor assigns every property through its setter. Clone
 * makes a new list and clones each stop into it, so adding or removing stops on the copy does not
 * touch the original's list. Clone needs Stops to have been set first.
 */
using System;
using System.Collections.Generic;
using TickerChartDocking.Docking;

namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// Every property is plain storage; only Clone does any work beyond getting or setting a field.
    /// </summary>
    public class cls_BackTesting_Info : ICloneable
    {
        private StrategyType _strategyType;
        private string _identifier;
        private string _title;
        private string _arabicTitle;
        private string _inEquation;
        private string _outEquation;
        private string _inEquationDescription;
        private string _outEquationDescription;
        private string _dataInterval;
        private string _groupId;
        private string _userId;
        /// <summary>
        /// Active and RunOnOpen are strings here, while cls_NewStrategy_StrategyBackTesting uses a
        /// bool and an int for the same ideas, so any code moving values between the two has to
        /// convert them.
        /// </summary>
        private string _active;
        private string _runOnOpen;
        /// <summary>
        /// Null until it is assigned, either through the full constructor or the Stops setter.
        /// </summary>
        private List<cls_StrategyBackTesting_Stop> _stops;
        private DateTime _createdAt;
        private DateTime _updatedAt;
        private bool _isSecured;
        private bool _isFollowedStrategy;

        public StrategyType StrategyType
        {
            get
            {
                return _strategyType;
            }
            set
            {
                _strategyType = value;
            }
        }

        public string Identifier
        {
            get
            {
                return _identifier;
            }
            set
            {
                _identifier = value;
            }
        }

        public string Title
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

        public string ArabicTitle
        {
            get
            {
                return _arabicTitle;
            }
            set
            {
                _arabicTitle = value;
            }
        }

        public string InEquation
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

        public string OutEquation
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

        public string InEquationDescription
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

        public string OutEquationDescription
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

        public string DataInterval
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

        public string GroupId
        {
            get
            {
                return _groupId;
            }
            set
            {
                _groupId = value;
            }
        }

        public string UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }

        public string Active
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

        public string RunOnOpen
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

        public List<cls_StrategyBackTesting_Stop> Stops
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

        public DateTime CreatedAt
        {
            get
            {
                return _createdAt;
            }
            set
            {
                _createdAt = value;
            }
        }

        public DateTime UpdatedAt
        {
            get
            {
                return _updatedAt;
            }
            set
            {
                _updatedAt = value;
            }
        }

        public bool IsSecured
        {
            get
            {
                return _isSecured;
            }
            set
            {
                _isSecured = value;
            }
        }

        public bool IsFollowedStrategy
        {
            get
            {
                return _isFollowedStrategy;
            }
            set
            {
                _isFollowedStrategy = value;
            }
        }

        /// <summary>
        /// Leaves strings and Stops null, the DateTime fields at DateTime.MinValue, and both bools
        /// false.
        /// </summary>
        public cls_BackTesting_Info()
        {
        }

        /// <summary>
        /// Note the parameter order: updatedAt comes before createdAt, and isSecure fills
        /// IsSecured. A positional call that swaps the two dates stores them in the wrong
        /// properties. The stops list is stored by reference, not copied, so the caller and this
        /// object share the same list.
        /// </summary>
        public cls_BackTesting_Info(StrategyType strategyType, string identifier, string title, string arabicTitle, string inEquation, string outEquation, string inEquationDescription, string outEquationDescription, string dataInterval, string groupId, string userId, string active, string runOnOpen, List<cls_StrategyBackTesting_Stop> stops, DateTime updatedAt, DateTime createdAt, bool isSecure, bool isFollowedStrategy)
        {
            StrategyType = strategyType;
            Identifier = identifier;
            Title = title;
            ArabicTitle = arabicTitle;
            InEquation = inEquation;
            OutEquation = outEquation;
            InEquationDescription = inEquationDescription;
            OutEquationDescription = outEquationDescription;
            DataInterval = dataInterval;
            GroupId = groupId;
            UserId = userId;
            Active = active;
            RunOnOpen = runOnOpen;
            Stops = stops;
            UpdatedAt = updatedAt;
            CreatedAt = createdAt;
            IsSecured = isSecure;
            IsFollowedStrategy = isFollowedStrategy;
        }

        /// <summary>
        /// Strings are immutable, and StrategyType and DateTime are copied by value, so the only
        /// thing that needs separate handling is the stops list.
        /// </summary>
        public object Clone()
        {
            List<cls_StrategyBackTesting_Stop> stops = new List<cls_StrategyBackTesting_Stop>();
            // foreach on a null Stops throws NullReferenceException, so an object made with the
            // parameterless constructor must have Stops set before it is cloned.
            foreach (cls_StrategyBackTesting_Stop stop in Stops)
            {
                // The cast requires each stop's Clone to return a cls_StrategyBackTesting_Stop;
                // any other type throws InvalidCastException.
                stops.Add((cls_StrategyBackTesting_Stop)stop.Clone());
            }
            // Arguments follow the constructor's order, with UpdatedAt before CreatedAt, so each
            // date goes back into its own property.
            return new cls_BackTesting_Info(StrategyType, Identifier, Title, ArabicTitle,
                InEquation, OutEquation, InEquationDescription, OutEquationDescription,
                DataInterval, GroupId, UserId, Active, RunOnOpen, stops, UpdatedAt, CreatedAt, IsSecured, IsFollowedStrategy);
        }
    }
}
