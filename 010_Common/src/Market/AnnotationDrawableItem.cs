/*
 * Pairs one annotation with the rectangle it is drawn in; the annotation is fixed at construction,
 * while Bounds stays settable so layout can move it.
 */
using System.Drawing;

namespace Common.Market
{
	public class AnnotationDrawableItem
	{
		private Rectangle _bounds;

		private AnnotantionInfo _annotationInfo;

		public Rectangle Bounds
		{
			get
			{
				return _bounds;
			}
			set
			{
				_bounds = value;
			}
		}

		public AnnotantionInfo AnnotationInfo
		{
			get
			{
				return _annotationInfo;
			}
			private set
			{
				_annotationInfo = value;
			}
		}

		public AnnotationDrawableItem(AnnotantionInfo curAnnotationInfo)
		{
			AnnotationInfo = curAnnotationInfo;
		}
	}
}
