/*
 * Holds one code fragment, its kind from NodeType, and left and right links to other nodes, so
 * nodes can be chained or nested. Any link may be null. The properties read and write the fields
 * directly.
 */
using System;
namespace TickerChartLive.Views.Controls.WrappedControls
{
	public class CodeNode
	{
		public enum NodeType
		{
			Root,
			CaretPositonMarker,
			NewLine,
			Logical,
			Comparison,
			Arithmatic,
			AloneOpenBrace,
			AloneCloseBrace,
			IfStatement,
			Function,
			Field,
			Boolean,
			StandAloneComma,
			Number,
			SingleSpace,
			Empty,
			Note,
			Unknown
		}
		private CodeNode.NodeType type;
		private string code;
		private CodeNode leftNode;
		private CodeNode rightNode;
		public CodeNode.NodeType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}
		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				this.code = value;
			}
		}
		public CodeNode LeftNode
		{
			get
			{
				return this.leftNode;
			}
			set
			{
				this.leftNode = value;
			}
		}
		public CodeNode RightNode
		{
			get
			{
				return this.rightNode;
			}
			set
			{
				this.rightNode = value;
			}
		}
		/// <summary>
		/// All four values are assigned through the properties. The node keeps the passed node
		/// references as they are.
		/// </summary>
		public CodeNode(string code, CodeNode.NodeType type, CodeNode leftNode, CodeNode rightNode)
		{
			ModuleBootstrap.AppBootstrap.adtl();
			this.Code = code;
			this.Type = type;
			this.LeftNode = leftNode;
			this.RightNode = rightNode;
		}
	}
}
