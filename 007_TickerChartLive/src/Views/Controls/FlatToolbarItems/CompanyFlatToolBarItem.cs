/*
 * Shows a company's name followed by a row of annotation icons as a toolbar item, and opens a
 * delayed tooltip when the mouse is over an icon that has details. The constructor looks up the
 * company by symbol and wraps each of its annotations in a drawable item. CalculateSize and
 * DrawMenuItem share one lazy measurement: whichever runs first calls PrepareItems and caches the
 * text size and total size. DrawMenuItem lays out the icons after the text and stores each icon's
 * bounds, which HandleMouseMove then hit-tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.Menu.Toolbar;
using Common.Market;
using Common;
using TickerChartLive.Views.ToolTips.Annotations;

namespace TickerChartLive.Views.Controls.FlatToolBarItems
{
   public class CompanyFlatToolBarItem: FlatToolbarItem
   {
	  /// <summary>
	  /// Null when the symbol is not found; the item then has no annotations, draws nothing and
	  /// measures as zero.
	  /// </summary>
	  private CompanyRowInfo myCompanyInfo;
	  private List<AnnotationDrawableItem> myAnnotations;
	  /// <summary>
	  /// Set after the first PrepareItems and never reset here, so the cached sizes stay as first
	  /// measured.
	  /// </summary>
	  private bool myitemsAlreadyPrepared;
	  private SizeF myItemsSize;
	  private SizeF mySymbolMeasureStringSize;
	  public CompanyFlatToolBarItem(string companySymbol)
	  {
		 // The constructor reads CompanyAnnotations straight away when the company info is found,
		 // and the drawing code also checks it for null.
		 this.myCompanyInfo = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
		 this.myAnnotations = new List<AnnotationDrawableItem>();
		 if (this.myCompanyInfo != null)
		 foreach (AnnotantionInfo  annotationInfo in this.myCompanyInfo.CompanyAnnotations)
		 {
			this.myAnnotations.Add(new AnnotationDrawableItem(annotationInfo));
		 }
	  }


	  public override Size CalculateSize(Graphics g)
	  {
		 if (!this.myitemsAlreadyPrepared)
		 {
			this.PrepareItems(g);
			this.myitemsAlreadyPrepared = true;
		 }
		 return this.myItemsSize.ToSize();
	  }
	  public override void DrawMenuItem(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft,
									   bool alwaysRenderTextLeftToRight, Color mouseHoverBackColor1 ,
									   Color mouseHoverBackColor2 , Color mouseHoverBorderColor ,
									   Color arrowColor)
	  {
		 if(this.myCompanyInfo==null)
		    return;
		 if (!this.myitemsAlreadyPrepared)
		 {
			this.PrepareItems(g);
			this.myitemsAlreadyPrepared = true;
		 }
		 StringFormatUtil.StringFormatType stringFormatType = StringFormatUtil.StringFormatType.MiddleCenter;
		 var horizontalAlignment = StringAlignment.Near;
		 var verticalAlignment = StringAlignment.Center;
		 // Text is drawn right-to-left only when the item is right-to-left and left-to-right
		 // rendering is not forced.
		 var flags = !isRightToLeft ? StringFormatFlags.NoWrap : !alwaysRenderTextLeftToRight ? StringFormatFlags.NoWrap|StringFormatFlags.DirectionRightToLeft:
			StringFormatFlags.NoWrap;
		 StringFormat sf = StringFormatUtil.GetStringFormat(stringFormatType, horizontalAlignment, verticalAlignment, flags);
		 int startPoint = ClientRect.X+this.ContentPadding.Left;
		 // The text box is as wide as the cached name measurement, rounded up, and as tall as the
		 // item.
		 Rectangle textBounds = new Rectangle(startPoint, ClientRect.Y, (int)Math.Ceiling(this.mySymbolMeasureStringSize.Width), this.Height);
		 startPoint += textBounds.Width;
		 foreach (AnnotationDrawableItem annotation in this.myAnnotations)
		 {
			// Icons are placed one after another at natural size, 2 pixels below the top; for
			// example, with X 10, left padding 4 and text width 50.2, the text ends at 65, so
			// 16-pixel icons start at 65 and 81.
			annotation.Bounds = new Rectangle(startPoint,ClientRect.Y+2,annotation.AnnotationInfo.Icon.Width,annotation.AnnotationInfo.Icon.Height);
			startPoint += annotation.Bounds.Width;
		 }
		 if (!string.IsNullOrEmpty(this.myCompanyInfo.Name))
		 {
			// Layout is computed left to right and then mirrored inside ClientRect for
			// right-to-left.
			textBounds = DrawingUtils.rtl(isRightToLeft, textBounds, ClientRect);
			using (SolidBrush solidBrush = new SolidBrush(this.TextColor))
			{
			   TextUtils.DrawString(g, TextUtils.InforceRightToLeftDirectionForArarbicString(isRightToLeft, this.myCompanyInfo.Name), this.TextFont.Font, 
				  solidBrush, textBounds, sf,false);
			}
		 }
		 for (int i = 0; i <= this.myAnnotations.Count -1; i++)
		 {
			// The mirrored bounds are stored back, so mouse hit tests match where the icons were
			// actually drawn.
			this.myAnnotations[i].Bounds=DrawingUtils.rtl(isRightToLeft,this.myAnnotations[i].Bounds, ClientRect);
			g.DrawImageUnscaledAndClipped(this.myAnnotations[i].AnnotationInfo.Icon, this.myAnnotations[i].Bounds);
		 }
	  }
	  private void PrepareItems(Graphics g)
	  {
		 if(this.myCompanyInfo==null)
		    return;
		 StringFormatUtil.StringFormatType stringFormatType = StringFormatUtil.StringFormatType.MiddleCenter;
		 var horizontalAlignment = StringAlignment.Center;
		 var verticalAlignment = StringAlignment.Center;
		 var flags = this.RightToLeft != RightToLeft.Yes ? StringFormatFlags.NoWrap : StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft;
		 StringFormat sf = StringFormatUtil.GetStringFormat(stringFormatType, horizontalAlignment, verticalAlignment, flags);
		 this.mySymbolMeasureStringSize = g.MeasureString(this.myCompanyInfo.Name, TextFont.Font, this.ClientRect.Location, sf);
		 // For example, text width 50.2, right padding 4 and two 16-pixel icons give 51 + 4 + 32 +
		 // 5 = 92.
		 int width = (int)Math.Ceiling(this.mySymbolMeasureStringSize.Width) + this.ContentPadding.Right;
		 foreach (AnnotationDrawableItem annotation in this.myAnnotations)
		 {
			width += annotation.AnnotationInfo.Icon.Width;
		 }
		 if (this.myAnnotations.Count > 0)
		 {
			// The extra 5 pixels are added only when there is at least one icon.
			width += 5;
		 }
		  this.myItemsSize = new Size(width, (int)Math.Ceiling(this.mySymbolMeasureStringSize.Height)); 
	  }
	  public override void HandleMouseMove(Point mouseLocation, Control parentControl)
	  {
		 foreach (AnnotationDrawableItem annotation in this.myAnnotations)
		 {
			// Bounds come from the last draw; before any draw they are empty and match no point,
			// and only icons of type WithDetails open the tooltip.
			if (annotation.Bounds.Contains(mouseLocation) && annotation.AnnotationInfo.Type == AnnotationType.WithDetails)
			{
			   // The tooltip is a shared instance, so its symbol must be set before each Show.
			   DelayedCompanyAnnotationToolTip.Instance.CompanySymbol = this.myCompanyInfo.Symbol;
			   FenvoVo.ToolTips.ToolTipService.Instance.Show(DelayedCompanyAnnotationToolTip.Instance, parentControl, parentControl.RectangleToScreen(annotation.Bounds));
			}
		 }
	  }
	  public override void HandleMouseLeave()
	  {
		 // Hides the company tooltip on any leave, whichever icon opened it.
		 FenvoVo.ToolTips.ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.CompanyDescription);
	  }
   }

}
