using System;
using System.Collections.Generic;
using System.Collections;
using TickerChartLib;
namespace RalreVel.TickerDrawing
{
	/// <summary>
	/// Object for maintaining a collection of object segments.
	/// </summary>
	public class ObjectSegment
	{
		/// <summary>
		/// Endpoints are stored as given; nulls are not rejected here, and both points may be the
		/// same object.
		/// </summary>
		public ObjectPoint op1 ;
		public ObjectPoint op2 ;

		/// <summary>
		/// One segment of the object.
		/// </summary>
		public ObjectSegment(ObjectPoint op1, ObjectPoint op2)
		{
			
		  this.op1 = op1 ;
			this.op2 = op2 ;
		}
	}
	/// <summary>
	/// A strongly typed collection of ObjectSegment objects
	/// </summary>
	public class SegmentCollection : CollectionBase
	{

	  /// <summary>
		/// Add an ObjectSegment element
		/// </summary>
		public virtual void Add( ObjectSegment os)
		{ 
		  // The underlying list is untyped, so any element type check happens only on read through
		  // the indexer cast.
		  List.Add(os);
		}
		
		/// <summary>
		/// Add ObjectSegment through its components.
		/// </summary>
		public virtual void Add(ObjectPoint op1, ObjectPoint op2)
		{ 
			Add(new ObjectSegment(op1,op2));
		}

		/// <summary>
		/// Access ObjectSegment by an integer index.
		/// </summary>
		public virtual ObjectSegment this[int Index]
		{ 
		  get{
		    // Throws ArgumentOutOfRangeException for a bad index and InvalidCastException if a
		    // non-segment was put into List directly.
		    return(ObjectSegment)List[Index];
			}
		}
	}
}
