/*
 * Holds the settings for one menu entry: its bounds, hover, selection and enabled state, text and
 * font, the colors for its idle, hover, selected and disabled looks, its images, spacing, padding
 * and alignment. Every member is a plain stored value with no checks or side effects, so setting
 * one triggers no redraw or validation. The values take effect only where other code reads them.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Common
{
	public class DrawableMenuItem
	{
		/// <summary>
		/// Bounds of the item, always set from outside; the class never computes it.
		/// </summary>
		private Rectangle _clientRect;
		private bool _showHover;
		private bool _selected;
		private Color _hoverTextColor;
		private bool _isRightToLeft;
		private bool _alwaysRenderTextLeftToRight;
		private Color _idleBackColor;
		/// <summary>
		/// Two hover back colors kept beside the hover border color; the class itself never
		/// combines them.
		/// </summary>
		private Color _mouseHoverBackColor1;
		private Color _mouseHoverBackColor2;
		private Color _mouseHoverBorderColor;
		private Color _itemSelectedBorderColor;
		private Color _selectedBackgroundColor;
		private bool _inverseImageLocation;
		private Image _itemImage;
		private string _menuItemText;
		private Image _itemHoverImage;
		private bool _showLockIcon;
		private Image _lockImage;
		private Font _textFont;
		private Color _textColor;
		private Color _disabledTextColor;
		private Size _minImageSize;
		private int _imageToTextSpacing;
		private Padding _contentPadding;
		private Padding _selectionPadding;
		private bool _enabled;
		private bool _isImageSelected;
		private bool _maintaineImageSpace;
		private StringAlignment _lineAlignment;
		private StringAlignment _alignment;
		private Image _drawableMenuImage;

		public Rectangle ClientRect
		{
			get
			{
				return this._clientRect;
			}
			set
			{
				this._clientRect = value;
			}
		}

		public bool ShowHover
		{
			get
			{
				return this._showHover;
			}
			set
			{
				this._showHover = value;
			}
		}

		public bool Selected
		{
			get
			{
				return this._selected;
			}
			set
			{
				this._selected = value;
			}
		}

		public Color HoverTextColor
		{
			get
			{
				return this._hoverTextColor;
			}
			set
			{
				this._hoverTextColor = value;
			}
		}

		/// <summary>
		/// IsRightToLeft and AlwaysRenderTextLeftToRight are stored independently; nothing here
		/// settles a conflict between them.
		/// </summary>
		public bool IsRightToLeft
		{
			get
			{
				return this._isRightToLeft;
			}
			set
			{
				this._isRightToLeft = value;
			}
		}

		public bool AlwaysRenderTextLeftToRight
		{
			get
			{
				return this._alwaysRenderTextLeftToRight;
			}
			set
			{
				this._alwaysRenderTextLeftToRight = value;
			}
		}

		public Color IdleBackColor
		{
			get
			{
				return this._idleBackColor;
			}
			set
			{
				this._idleBackColor = value;
			}
		}

		public Color MouseHoverBackColor1
		{
			get
			{
				return this._mouseHoverBackColor1;
			}
			set
			{
				this._mouseHoverBackColor1 = value;
			}
		}

		public Color MouseHoverBackColor2
		{
			get
			{
				return this._mouseHoverBackColor2;
			}
			set
			{
				this._mouseHoverBackColor2 = value;
			}
		}

		public Color MouseHoverBorderColor
		{
			get
			{
				return this._mouseHoverBorderColor;
			}
			set
			{
				this._mouseHoverBorderColor = value;
			}
		}

		/// <summary>
		/// Backed by _itemSelectedBorderColor; the property and field names differ.
		/// </summary>
		public Color SelectedBorderColor
		{
			get
			{
				return this._itemSelectedBorderColor;
			}
			set
			{
				this._itemSelectedBorderColor = value;
			}
		}

		public Color SelectedBackgroundColor
		{
			get
			{
				return this._selectedBackgroundColor;
			}
			set
			{
				this._selectedBackgroundColor = value;
			}
		}

		public bool InverseImageLocation
		{
			get
			{
				return this._inverseImageLocation;
			}
			set
			{
				this._inverseImageLocation = value;
			}
		}

		public Image ItemImage
		{
			get
			{
				return this._itemImage;
			}
			set
			{
				this._itemImage = value;
			}
		}

		/// <summary>
		/// Backed by _menuItemText; null until set.
		/// </summary>
		public string ItemText
		{
			get
			{
				return this._menuItemText;
			}
			set
			{
				this._menuItemText = value;
			}
		}

		public Image ItemHoverImage
		{
			get
			{
				return this._itemHoverImage;
			}
			set
			{
				this._itemHoverImage = value;
			}
		}

		public bool ShowLockIcon
		{
			get
			{
				return this._showLockIcon;
			}
			set
			{
				this._showLockIcon = value;
			}
		}

		public Image LockImage
		{
			get
			{
				return this._lockImage;
			}
			set
			{
				this._lockImage = value;
			}
		}

		/// <summary>
		/// Null until set, like the text and every image; the constructor assigns none of them.
		/// </summary>
		public Font TextFont
		{
			get
			{
				return this._textFont;
			}
			set
			{
				this._textFont = value;
			}
		}

		public Color TextColor
		{
			get
			{
				return this._textColor;
			}
			set
			{
				this._textColor = value;
			}
		}

		public Color DisabledTextColor
		{
			get
			{
				return this._disabledTextColor;
			}
			set
			{
				this._disabledTextColor = value;
			}
		}

		public Size MinImageSize
		{
			get
			{
				return this._minImageSize;
			}
			set
			{
				this._minImageSize = value;
			}
		}

		public int ImageToTextSpacing
		{
			get
			{
				return this._imageToTextSpacing;
			}
			set
			{
				this._imageToTextSpacing = value;
			}
		}

		public Padding ContentPadding
		{
			get
			{
				return this._contentPadding;
			}
			set
			{
				this._contentPadding = value;
			}
		}

		public Padding SelectionPadding
		{
			get
			{
				return this._selectionPadding;
			}
			set
			{
				this._selectionPadding = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this._enabled;
			}
			set
			{
				this._enabled = value;
			}
		}

		/// <summary>
		/// Stored separately from Selected; setting one never changes the other.
		/// </summary>
		public bool IsImageSelected
		{
			get
			{
				return this._isImageSelected;
			}
			set
			{
				this._isImageSelected = value;
			}
		}

		public bool MaintaineImageSpace
		{
			get
			{
				return this._maintaineImageSpace;
			}
			set
			{
				this._maintaineImageSpace = value;
			}
		}

		/// <summary>
		/// LineAlignement and Alignement keep these spellings and are backed by _lineAlignment and
		/// _alignment.
		/// </summary>
		public StringAlignment LineAlignement
		{
			get
			{
				return this._lineAlignment;
			}
			set
			{
				this._lineAlignment = value;
			}
		}

		public StringAlignment Alignement
		{
			get
			{
				return this._alignment;
			}
			set
			{
				this._alignment = value;
			}
		}

		/// <summary>
		/// Backed by _drawableMenuImage; one extra image held beside the item, hover and lock
		/// images.
		/// </summary>
		public Image CustomPurposeImage
		{
			get
			{
				return this._drawableMenuImage;
			}
			set
			{
				this._drawableMenuImage = value;
			}
		}

		/// <summary>
		/// Only four members get non-default values: Enabled and MaintaineImageSpace start true,
		/// and both alignments start at Center. Everything else starts at its type default: false
		/// flags, Color.Empty colors, null images, font and text, and zero sizes, spacing and
		/// padding.
		/// </summary>
		public DrawableMenuItem()
		{
			this._enabled = true;
			this._maintaineImageSpace = true;
			this._lineAlignment = StringAlignment.Center;
			this._alignment = StringAlignment.Center;
		}
	}
}
