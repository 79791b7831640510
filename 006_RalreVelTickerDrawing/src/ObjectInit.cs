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
		/// A new drawing of the type, set up by its init method: the public method that
		/// InitMethod names, where the type has one taking no arguments; otherwise the drawing's
		/// own public Init method (InitFibo, InitFork, InitArrow ...), the one declared nearest to
		/// its type. InitMethod then only tells apart the tools that make one type.
		/// </summary>
		public BaseObject Invoke()
		{
			BaseObject baseObject = (BaseObject)Activator.CreateInstance(baseType);
			// Drawings whose point count is known only once they are built get their points here.
			if (baseObject.ControlPoints == null || baseObject.ControlPoints.Length != baseObject.ControlPointNum)
			{
				baseObject.ControlPoints = new ObjectPoint[baseObject.ControlPointNum];
			}
			MethodInfo method = string.IsNullOrEmpty(initMethod) ? null : baseType.GetMethod(initMethod, Type.EmptyTypes);
			if (method == null)
			{
				method = OwnInitMethod(baseType);
			}
			if (method != null)
			{
				method.Invoke(baseObject, null);
			}
			baseObject.ObjectType = this;
			return baseObject;
		}

		private static MethodInfo OwnInitMethod(Type type)
		{
			for (; type != null && type != typeof(BaseObject); type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (method.Name.StartsWith("Init") && method.GetParameters().Length == 0 && method.ReturnType == typeof(void))
					{
						return method;
					}
				}
			}
			return null;
		}
		#endregion
	}
}
