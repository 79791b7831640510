using System;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
	/// <summary>
	/// Marks a drawing's property as one its settings offer: the caption it is shown under, the
	/// group and tab it stands in, the version it came with, the kind of editor that sets it, its
	/// description and tooltip, and its order in the group.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ManagedPropertyAttribute : Attribute
	{
		public ManagedPropertyAttribute(string caption, string group, string tab, double version, int editorType, string description)
			: this(caption, group, tab, version, editorType, description, description, 0)
		{
		}

		public ManagedPropertyAttribute(string caption, string group, string tab, double version, int editorType, string description, string toolTip)
			: this(caption, group, tab, version, editorType, description, toolTip, 0)
		{
		}

		public ManagedPropertyAttribute(string caption, string group, string tab, double version, int editorType, string description, string toolTip, int order)
		{
			Caption = caption;
			Group = group;
			Tab = tab;
			Version = version;
			EditorType = editorType;
			Description = description;
			ToolTip = toolTip;
			Order = order;
		}

		public string Caption { get; private set; }

		public string Group { get; private set; }

		public string Tab { get; private set; }

		public double Version { get; private set; }

		public int EditorType { get; private set; }

		public string Description { get; private set; }

		public string ToolTip { get; private set; }

		public int Order { get; private set; }
	}
}
