using System;
using System.Collections.Generic;
using TickerChartLib;

namespace ChartControl4
{
    /// <summary>
    /// This class represents an item in a combo box.
    /// The item has both a name and a Tag (which is <see cref="TickerChartLib.FormulaArea"/> object).
    /// </summary>
    public class ComboItem
    {
        #region Private fields

        private string    _name;
        private FormulaArea _area;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the item's name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the item's Tag object
        /// </summary>
        public FormulaArea Area
        {
            get { return _area; }
            set { _area = value; }
        }
    #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Item's name</param>
        /// <param name="area">Item's Tag object</param>
        public ComboItem(string name,FormulaArea area)
        {
            this.Name = name;
            this.Area = area;
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method determines whether the current instance equals a specified object.
        /// This method just compares between the current item and a specified string that represents
        /// an item's name
        /// </summary>
        /// <param name="obj">Represents an item's name</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Compares the name against obj itself, so an item equals a plain string holding its
            // name but not another ComboItem with the same name. A null name equals a null
            // argument.
            return object.Equals(Name, obj);
        }

        public override string ToString()
        {
            return Name;
        }

        public override int GetHashCode()
        {
            // Hashes the name only, to agree with Equals; the default comparer returns 0 for a
            // null name instead of throwing.
            return EqualityComparer<string>.Default.GetHashCode(Name);
        }

        #endregion
    }
}
