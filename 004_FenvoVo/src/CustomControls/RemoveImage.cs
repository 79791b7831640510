using System.Drawing;

namespace FenvoVo.CustomControls
{
	/// <summary>
	/// A custom Image providing tools for custom painting
	/// </summary>
	public class RemoveImage
	{
		Image idleImage;
		Image m_hoverImage;

		bool isMouseOver = false;

		/// <summary>
		/// Gets or sets the image for the normal state
		/// </summary>
		public Image IdleImage
		{
			get { return idleImage; }
			set { idleImage = value; }
		}

		/// <summary>
		/// gets or sets the image for the hover state
		/// </summary>
		public Image HoverImage
		{
			get { return m_hoverImage; }
			set { m_hoverImage = value; }
		}

		/// <summary>
		/// Gets or sets whether the mouse is over the image
		/// </summary>
		public bool IsMouseOver
		{
			get { return isMouseOver; }
			set { isMouseOver = value; }
		}

		/// <summary>
		/// Gets the <see cref="Rectangle"/> of the image
		/// </summary>
		public Rectangle ImageRect
		{
			get { return new Rectangle(ImageLocation, ImageSize); }
		}

		Point m_loc;

		/// <summary>
		/// Gets or sets the location of the image
		/// </summary>
		public Point ImageLocation
		{
			get { return m_loc; }
			set { m_loc = value; }
		}

		/// <summary>
		/// Gets the size of the Image
		/// </summary>
		public Size ImageSize
		{
			// The size always comes from IdleImage, even while the hover image is in use.
			// IdleImage must be set before ImageSize or ImageRect are read.
			get { return idleImage.Size; }
		}

		/// <summary>
		/// Gets the used image according to the hover state
		/// </summary>
		/// <returns>An <see cref="Image"/> that is the actual image being painted</returns>
		public Image GetImage()
		{
			// This class never sets IsMouseOver itself, so the caller must update it. Returns null
			// while hovered if HoverImage is unset.
			if (IsMouseOver)
				return HoverImage;
			return IdleImage;
		}
	}
}
