using System;
using System.ComponentModel;
using System.Drawing;
using EvteRio.Windows.iGridLib;

namespace EvteRio.Windows.iGridLib.Printing
{
	///<summary>
	///The iGPageBandSection class represents a section of a printed band (header or footer) in Grid's printout.
	///</summary>
	///<remarks>
	///With
	///<see cref="iGPageBand.LeftSection">Left</see>,
	///<see cref="iGPageBand.MiddleSection">Middle</see>,
	///<see cref="iGPageBand.RightSection">Right</see> properties of iGPageBandSection type,
	///you can control which sections will be displayed and what text and font will be used to print header and footer in Grid's printout.
	///</remarks>
	public class iGPageBandSection
	{
		private Font mySectionFont;
		private string mySectionText;

		/// <summary>
		/// Only iGPageBand creates sections. Font and Text start as null, which matches their
		/// DefaultValue(null), so a new section is not serialized by the designer.
		/// </summary>
		internal iGPageBandSection()
		{
		}

		/// <summary>
		/// Returns the section text with every "#N" replaced by the page number and every "#C" by
		/// the page count. The match is case-sensitive, so "#n" stays as typed. For example, "Page
		/// #N of #C" on page 3 of 10 gives "Page 3 of 10". Null and empty text both give null,
		/// never an empty string.
		/// </summary>
		internal string GetTextToPrint(int pageNumber, int pageCount)
		{
			if (mySectionText == null || mySectionText.Length == 0)
			{
				return null;
			}
			
			// The numbers are plain digits, so the first replacement cannot create a "#C" for the
			// second one to replace.
			return mySectionText.Replace("#N", pageNumber.ToString()).Replace("#C", pageCount.ToString());
		}
	
		/// <summary>
		/// Gets or sets a <see cref="Font">Font</see> which the text of the section is printed with.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Determines the font which the text of the section is printed with.")]
		[DefaultValue(null)]
		public Font Font
		{
			get { return mySectionFont; }
			set {mySectionFont = value; }
		}
		
		/// <summary>
		/// Gets or sets the <see cref="String">String</see> that is printed in the band section.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(TextTypeConverter))]
		[Description("The text to be printed in the section.")]
		[DefaultValue(null)]
		public string Text 
		{ 
			get { return mySectionText; }
			set {mySectionText = value; }
		}	
	}

	///<summary>
	///A printed band is a header or footer of Grid's printout.
	///</summary>
	///<remarks>
	///<see cref="iGPageBandSection">iGPageBandSection</see> objects may belong to the <see cref="iGPageSetup.BandHeader">BandHeader</see> or <see cref="iGPageSetup.BandFooter">BandFooter</see> properties,
	///used as a print header and footer respectively.
	///They specify what text and font to print, as well as how to format the complete print header or footer.
	///If the caller is contained inside the BandHeader property of an <see cref="iGPageSetup">iGPageSetup</see> object,
	///it belongs to the header of the printout, otherwise it belongs to the footer of the printout.
	///The final appearance of the print header or footer depends also on the publicly exposed properties of Grid's
	///iGPrintManager component and the <see cref="iGrid.Printing">iGrid.Printing</see> component.
	///</remarks>
	public class iGPageBand
	{
		private iGPageBandSection myPageBandSectionLeft;
		private iGPageBandSection myPageBandSectionMiddle;
		private iGPageBandSection myPageBandSectionRight;
		private iGIndent myPrintingIndent;
		private readonly iGIndent myDefaultPrintingIndent;

		/// <summary>
		/// All three sections are created here and their properties have no setters, so they are
		/// never null. HasPageToken and the ShouldSerialize methods rely on this.
		/// </summary>
		internal iGPageBand(iGIndent indent)
		{
			myPageBandSectionLeft = new iGPageBandSection();
			myPageBandSectionMiddle = new iGPageBandSection();
			myPageBandSectionRight = new iGPageBandSection();
			myPrintingIndent = indent;
			// The constructor's indent is kept as the default, so ShouldSerializeIndent and
			// ResetIndent compare against or restore this value.
			myDefaultPrintingIndent = indent;
		}

        /// <summary>
        /// Sections are serialized as content, so these methods decide per section whether the
        /// designer writes anything at all.
        /// </summary>
        private bool ShouldSerializeLeftSection() { return DesignerPropertyHelper.ShouldSerialize(LeftSection); }
        private bool ShouldSerializeMiddleSection() { return DesignerPropertyHelper.ShouldSerialize(MiddleSection); }
        private bool ShouldSerializeRightSection() { return DesignerPropertyHelper.ShouldSerialize(RightSection); }
        /// <summary>
        /// The indent is written by the designer only when it differs from the value the band was
        /// created with.
        /// </summary>
        private bool ShouldSerializeIndent() { return !myPrintingIndent.Equals(myDefaultPrintingIndent); }

        private void ResetLeftSection() { DesignerPropertyHelper.Reset(LeftSection); }
        private void ResetMiddleSection() { DesignerPropertyHelper.Reset(MiddleSection); }
        private void ResetRightSection() { DesignerPropertyHelper.Reset(RightSection); }
        /// <summary>
        /// This assigns the field directly and does not go through the Indent setter.
        /// </summary>
        private void ResetIndent() { myPrintingIndent = myDefaultPrintingIndent; }

		/// <summary>
		/// Only "#N" counts as a page token. Text that contains only "#C" returns false.
		/// </summary>
		internal bool HasPageToken()
		{
			return (LeftSection.Text != null && LeftSection.Text.IndexOf("#N") >= 0) ||
					(MiddleSection.Text != null && MiddleSection.Text.IndexOf("#N") >= 0) ||
					(RightSection.Text != null && RightSection.Text.IndexOf("#N") >= 0);
		}

		/// <summary>
		/// Gets a <see cref="iGPageBandSection">iGPageBandSection</see> object which specifies the text that is displayed on the left side of the band.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Specifies the text that is displayed on the left side of the band.")]
		public iGPageBandSection LeftSection
		{
			get{ return myPageBandSectionLeft; }
		}

		/// <summary>
		/// Gets a <see cref="iGPageBandSection">iGPageBandSection</see> object which specifies the text that is displayed in the centre of the band.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Specifies the text that is displayed in the centre of the band.")]
		public iGPageBandSection MiddleSection
		{
			get{ return myPageBandSectionMiddle; }
		}

		/// <summary>
		/// Gets a <see cref="iGPageBandSection">iGPageBandSection</see> object which specifies the text that is displayed on the right side of the band.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Specifies the text that is displayed on the right side of the band.")]
		public iGPageBandSection RightSection
		{
			get{ return myPageBandSectionRight; }
		}

		/// <summary>
		/// Gets or sets a collection object which determines the gaps between the band sides and page margins or other document elements.
		/// </summary>
		/// <remarks>
		/// <note type="caution">The values must be greater than or equal to zero.</note>
		/// The indents are specified in <see cref="iGrid.DisplayDpiX">display coordinates (1 display pixel = 1/100 inch)</see>.
		/// </remarks>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Determines the gaps between the band sides and page margins or other document elements. The indents are specified in display coordinates (1 display pixel = 1/100 inch).")]
		public iGIndent Indent
		{
			get{ return myPrintingIndent; }
			set
			{
				// Zero is allowed on every side. Any negative side rejects the whole value.
				if (value.Left < 0 || value.Right < 0 || value.Top < 0 || value.Bottom < 0)
				{
					// The exception is thrown before the assignment, so the previous indent is
					// kept.
					throw new ArgumentOutOfRangeException("Indent","Indents must not be negative!");
				}

				myPrintingIndent = value;
			}
		}
	}
}
