/*
 * Extends HtmlTextWriter so attributes can be queued from an object or a ValuesDictionary, and so
 * a text input can be rendered. AddAttributes renames keys through a small exception map and turns
 * null values into empty strings. Text queues name, type, value and the extra attributes, then
 * renders the input, so all of them land on it.
 */
using System.Collections.Generic;
using System.Web.UI;
using norteNia.Core.Utilities;

namespace Core.Web.Objects.Utility
{
	public static class HtmlTextWriterExtension
	{
		private const string text = "text";

		#region Predefined attributes reformating

		/// <summary>
		/// Lets callers write className, since class is a C# keyword, and have it emitted as class;
		/// every other key passes through unchanged.
		/// </summary>
		private static readonly Dictionary<string, string> htmlAttributesExceptions = new Dictionary<string, string>()
		{
			{"className", "class"}
		};

		#endregion

		public static void AddAttributes(this HtmlTextWriter html, object attributes)
		{
			AddAttributes(html, new ValuesDictionary(attributes));
		}

		public static void AddAttributes(this HtmlTextWriter html, ValuesDictionary attributes)
		{
			// A null dictionary adds nothing.
			if (attributes != null)
			{
				string key;
				string value;
				foreach (var attribute in attributes)
				{
					key = attribute.Key;
					if (htmlAttributesExceptions.ContainsKey(key))
					{
						key = htmlAttributesExceptions[key];
					}

					value = string.Empty;
					if (attribute.Value != null)
					{
						value = attribute.Value.ToString();
					}

					html.AddAttribute(key, value);
				}
			}
		}

		public static void Text(this HtmlTextWriter html, string name)
		{
			Text(html, name, string.Empty, null);
		}

		public static void Text(this HtmlTextWriter html, string name, string value)
		{
			Text(html, name, value, null);
		}

		public static void Text(this HtmlTextWriter html, string name, object attributes)
		{
			Text(html, name, new ValuesDictionary(attributes));
		}

		public static void Text(this HtmlTextWriter html, string name, ValuesDictionary attributes)
		{
			Text(html, name, string.Empty, attributes);
		}

		/// <summary>
		/// The name is skipped when it is null or empty, and the value only when it is null, so an
		/// empty string yields an empty value attribute. Extra attributes are queued last, after
		/// type.
		/// </summary>
		public static void Text(this HtmlTextWriter html, string name, string value, ValuesDictionary attributes)
		{
			if (!string.IsNullOrEmpty(name))
			{
				html.AddAttribute(HtmlTextWriterAttribute.Name, name);
			}

			html.AddAttribute(HtmlTextWriterAttribute.Type, text);
			if (value != null)
			{
				html.AddAttribute(HtmlTextWriterAttribute.Value, value);
			}

			html.AddAttributes(attributes);

			html.RenderBeginTag(HtmlTextWriterTag.Input);
			html.RenderEndTag();
		}
	}
}
