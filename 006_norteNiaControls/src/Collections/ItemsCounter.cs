/*
 * Renders a label with the configured total caption and the item count in bold inside a styled
 * span, and renders nothing when the count is zero. Items must be set before rendering, because
 * RenderControl reads its Count.
 */
using System;
using System.Web.UI;

using norteNia.Core;
using norteNia.Core.Config.Constants;

using norteNia.Controls.Constants;

namespace norteNia.Controls.Collections
{
	public class ItemsCounter : BaseControl
	{
		public IPageable Items { get; set; }



		public override void RenderControl(HtmlTextWriter writer)
		{
			if (Items.Count == 0)
			{
				return;
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "grid-area-filter-item");
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "line-label");
			writer.RenderBeginTag(HtmlTextWriterTag.Label);
			writer.WriteLine(Config<ControlConstants>.Current.ItemsCounterTotalTitle);
			writer.RenderBeginTag(HtmlTextWriterTag.B);
			writer.Write(Items.Count); 
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
}
