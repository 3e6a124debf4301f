/*
 * Renders a page title as a one-row HTML table with three cells: the title image, a spacer image
 * serving as splitter, and a tooltip area holding a header span followed by the title's tooltip
 * text. RenderControl registers a startup script first and then writes the cells in that order.
 * The script and the markup share element ids built from the title's ClientID, so the script can
 * find the splitter and the tooltip cell. PageTitle must be assigned before rendering, because
 * every step reads it.
 */
using System;
using System.Web.UI;
using norteNia.Controls.PageTitles;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Constants;
using norteNia.Core.Utilities;

namespace norteNia.Controls.Renderers
{

	public class PageTitleTableRenderer : AbstractControlRenderer, IPageTitleRenderer
	{
		PageTitle pageTitle;

		/// <summary>
		/// Resolved on each access, so every lookup returns whatever
		/// Config&lt;PageTitleConfig&gt;.Current holds at that moment.
		/// </summary>
		PageTitleConfig Config { get {return Config<PageTitleConfig>.Current;} }

		/// <summary>
		/// Render the PageTitle control
		/// </summary>
		/// <param name="writer"></param>
		public override void RenderControl(HtmlTextWriter writer)
		{
			// Registered before any markup is written; the script name includes the ClientID, so
			// titles with different ClientIDs register under different names.
			RegisterStartUpScripts();
			
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.TableClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			RenderImageCell(writer);
			RenderSplitterCell(writer);
			RenderToolTipCell(writer);

			writer.RenderEndTag();
			writer.RenderEndTag();

		}

		#region Private Rendering Methods

		private void RenderImageCell(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.ImageCellClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			
			// The image path is used as given, unlike the spacer path below, which gets the
			// application path prefix.
			writer.AddAttribute(HtmlTextWriterAttribute.Src, pageTitle.Image);
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, pageTitle.Title);
			writer.AddAttribute(HtmlTextWriterAttribute.Width, Config.PageTitleImageWidth.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Height, Config.PageTitleImageHeight.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();

			writer.RenderEndTag();
		}

		private void RenderSplitterCell(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.SplitterCellClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			
			writer.AddAttribute(HtmlTextWriterAttribute.Src, ApplicationInstance.ApplicationPath + Config.SpacerImagePath);
			writer.AddAttribute(HtmlTextWriterAttribute.Width, Config.SpacerImageWidth.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Height, Config.SpacerImageHeight.ToString());
			// Must equal the id passed to the startup script as its first format argument, or the
			// script cannot locate the splitter.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, SplitterID);
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, Config.SplitterImageAltText);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			
			writer.RenderEndTag();
		}

		private void RenderToolTipCell(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.ToolTipCellClass);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ToolTipAreaID);
			writer.AddAttribute(HtmlTextWriterAttribute.Style, Config.DefaultToolTipCellStyle);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.ToolTipHeaderClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write(Config<ControlConstants>.Current.PaginatorTitle);
			writer.RenderEndTag();
			
			writer.Write(pageTitle.ToolTip);

			writer.RenderEndTag();
		}

		private void RegisterStartUpScripts()
		{
			// Placeholder {0} receives the splitter id and {1} the tooltip cell id, the same
			// values written into the markup.
			string startUpScript = string.Format(Config<PageTitleConfig>.Current.PageTitleInitializationScript, SplitterID, ToolTipAreaID);
			pageTitle.ClientScriptManager.RegisterStartUpScript(StartUpScriptName, startUpScript);
		}

		#endregion

		#region Private Fields

		

		/// <summary>
		/// Built as ClientID + delimiter + suffix; with ClientID "main_title", delimiter "_" and
		/// suffix "splitter" the id is "main_title_splitter".
		/// </summary>
		private string SplitterID { get { return pageTitle.ClientID + Config<PageTitleConfig>.Current.ItemsDelimiter + Config<PageTitleConfig>.Current.SplitterID; } }

		private string ToolTipAreaID { get { return pageTitle.ClientID + Config<PageTitleConfig>.Current.ItemsDelimiter + Config<PageTitleConfig>.Current.ToolTipAreaID; } }

		private string StartUpScriptName { get { return js.Initialization + pageTitle.ClientID + Config<PageTitleConfig>.Current.PageTitleInitializationScriptID; } }

		#endregion

		#region Public Properties

		/// <summary>
		/// page back reference
		/// </summary>
		public PageTitle PageTitle
		{
			get { return pageTitle; }
			set{ pageTitle = value; }
		} 

		#endregion


	}
}
