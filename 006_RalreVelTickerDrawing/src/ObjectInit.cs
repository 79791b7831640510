using System;
using System.Reflection;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing
{
	/// <summary>
	/// A kind of drawing as the tools offer it: the drawing's type and the init method that sets
	/// it up (the tools name one type with several init methods, such as a line's arrow form).
	/// Invoke makes a new drawing of the kind.
	/// </summary>
	public class ObjectInit
	{
		#region Member Variables
		private string name;
		private Type baseType;
		private string initMethod;
		#endregion

		#region Constructors
		public ObjectInit(string name, Type baseType, string initMethod)
		{
			this.name = name;
			this.baseType = baseType;
			this.initMethod = initMethod;
		}
		#endregion

		#region Properties
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// The drawing's type.
		/// </summary>
		public Type BaseType
		{
			get { return baseType; }
		}

		public string InitMethod
		{
			get { return initMethod; }
		}

		public object Tag { get; set; }
		#endregion

		#region Methods
		/// <summary>
		/// A new drawing of the type, set up by the public method the init method names where the
		/// type has one taking no arguments (e.g. "InitArrow"; a name without the "Init" prefix is
		/// tried with it too).
		/// </summary>
		public BaseObject Invoke()
		{
			BaseObject baseObject = (BaseObject)Activator.CreateInstance(baseType);
			// Drawings whose point count is known only once they are built get their points here.
			if (baseObject.ControlPoints == null || baseObject.ControlPoints.Length != baseObject.ControlPointNum)
			{
				baseObject.ControlPoints = new ObjectPoint[baseObject.ControlPointNum];
			}
			if (!string.IsNullOrEmpty(initMethod))
			{
				MethodInfo method = baseType.GetMethod(initMethod, Type.EmptyTypes) ?? baseType.GetMethod("Init" + initMethod, Type.EmptyTypes);
				if (method != null)
				{
					method.Invoke(baseObject, null);
				}
			}
			baseObject.ObjectType = this;
			return baseObject;
		}
		#endregion
	}
}
