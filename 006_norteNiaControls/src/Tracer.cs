/*
 * A web control that renders the entries queued in TraceAppender.TracerQueue as an HTML table with
 * a caption, a header and alternating rows. Column labels and percentage widths come from the
 * columns dictionary filled in the constructor; CSS classes, caption and table ID default to
 * TracerConfig values. When ApplicationState is assigned, OnLoad makes the control visible only in
 * debug mode, and Render writes nothing while the queue is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Core.Logging;
using log4net.Core;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.Core.Utilities;
using System.Collections.Generic;

namespace norteNia.Controls
{
    public class Tracer : BaseControl 
    {
        /// <summary>
        /// Maps each header label to a column width in percent; the three widths add up to 100.
        /// </summary>
        private readonly Dictionary<string, int> columns = new Dictionary<string, int>();
        /// <summary>
        /// Optional; when null, OnLoad leaves Visible as it is.
        /// </summary>
        private IApplicationConfig applicationState;
		private string cssClass = Config<TracerConfig>.Current.CssClass;
		private string captionCssClass = Config<TracerConfig>.Current.CaptionCssClass;
		private string headerCssClass = Config<TracerConfig>.Current.HeaderCssClass;
		private string bodyCssClass = Config<TracerConfig>.Current.BodyCssClass;
		private string alternativeRowCssClass = Config<TracerConfig>.Current.AlternativeRowCssClass;
		private string caption = Config<TracerConfig>.Current.Caption;
		private string tableID = Config<TracerConfig>.Current.TableID;

	    public Tracer()
	    {
            columns.Add("Time", 10);
            columns.Add("Priority", 10);
            columns.Add("Message", 80);
	    }

		public override string CssClass
		{
			get { return cssClass; }
			set { cssClass = value; }
		}

		public string CaptionCssClass
		{
			get { return captionCssClass; }
			set { captionCssClass = value; }
		}

		public string HeaderCssClass
		{
			get { return headerCssClass; }
			set { headerCssClass = value; }
		}

		public string BodyCssClass
		{
			get { return bodyCssClass; }
			set { bodyCssClass = value; }
		}

		public string AlternativeRowCssClass
		{
			get { return alternativeRowCssClass; }
			set { alternativeRowCssClass = value; }
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value; }
		}

        public IApplicationConfig ApplicationState
        {
            get { return applicationState; }
            set { applicationState = value; }
        }

	    public string TableID
	    {
	        get { return tableID; }
	        set { tableID = value; }
	    }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ApplicationState != null)
            {
                Visible = ApplicationState.IsDebugMode;
            }
        }

        protected override void Render(HtmlTextWriter writer)
		{
			// An empty queue produces no markup at all, not even an empty table.
			if (TraceAppender.TracerQueue.Count > 0)
			{
				// HtmlTextWriter attaches pending attributes to the next tag it begins, so each
				// AddAttribute call must come before its RenderBeginTag.
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			    writer.AddAttribute(HtmlTextWriterAttribute.Id, TableID);
				writer.RenderBeginTag(HtmlTextWriterTag.Table);

				writer.AddAttribute(HtmlTextWriterAttribute.Class, CaptionCssClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Caption);
				writer.Write(TextUtility.FormatText(Caption));
				writer.RenderEndTag();

				RenderHeader(writer);

				writer.AddAttribute(HtmlTextWriterAttribute.Class, BodyCssClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
				// Toggled after each row: the first row gets no class, the second gets
				// AlternativeRowCssClass, and so on.
				bool isAlternativeRow = false;
				foreach (LoggingEvent data in TraceAppender.TracerQueue)
				{
					if (isAlternativeRow)
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Class, AlternativeRowCssClass);
					}

					isAlternativeRow = !isAlternativeRow;

					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.Write(FormatProvider.FormatDateTime(data.TimeStamp));
					writer.RenderEndTag();

					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					// The level is written as is, while the message below is HTML-encoded so
					// markup in log text shows as text.
					writer.Write(data.Level);
					writer.RenderEndTag();

					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.Write(HttpUtility.HtmlEncode(data.RenderedMessage));
					writer.RenderEndTag();

					// Closes the row; the two calls after the loop close tbody and then table.
					writer.RenderEndTag();
				}
				writer.RenderEndTag();

				writer.RenderEndTag();
			}
		}

	    /// <summary>
	    /// Emits one col element per column carrying its percentage width, then a thead row with
	    /// one th per column label; both loops walk the same unchanged dictionary, so widths and
	    /// labels line up.
	    /// </summary>
	    protected virtual void RenderHeader(HtmlTextWriter writer)
	    {
            foreach (KeyValuePair<string, int> pair in columns)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Width, String.Format("{0}%", pair.Value));
                writer.RenderBeginTag(HtmlTextWriterTag.Col);
                writer.RenderEndTag();
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Class, HeaderCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Thead);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            
            foreach (KeyValuePair<string, int> pair in columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.Write(TextUtility.FormatText(pair.Key));
                writer.RenderEndTag();
            }

            writer.RenderEndTag();
            writer.RenderEndTag();
	    }
	}
}
