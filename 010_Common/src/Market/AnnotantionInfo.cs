/*
 * Wraps an annotation type with its icon and a copy of that icon turned a quarter turn, all fixed
 * at construction.
 */
using System.Drawing;

namespace Common.Market
{
	public class AnnotantionInfo
	{
		private AnnotationType _type;

		private Image _icon;

		private Image _rotatedIcon;

		public AnnotationType Type
		{
			get
			{
				return _type;
			}
			private set
			{
				_type = value;
			}
		}

		public Image Icon
		{
			get
			{
				return _icon;
			}
			private set
			{
				_icon = value;
			}
		}

		public Image RotatedIcon
		{
			get
			{
				return _rotatedIcon;
			}
			private set
			{
				_rotatedIcon = value;
			}
		}

		public AnnotantionInfo(AnnotationType type, Image icon)
		{
			Type = type;
			Icon = icon;
			// The icon is cloned before rotating because RotateFlip changes an image in place;
			// rotating Icon directly would turn the upright icon as well.
			RotatedIcon = (Image)Icon.Clone();
			RotatedIcon.RotateFlip(RotateFlipType.Rotate90FlipNone);
		}
	}
}
