/*
 * Drop-down list that, when TextShrinkingEnabled is set, shortens item texts longer than
 * MaxLineLength for display and keeps each full text in the item's title attribute. SaveViewState
 * puts the full texts back while the base state is saved, then restores the shortened ones, so
 * view state holds the full texts.
 */
using System;
using System.Web.UI.WebControls;
using norteNia.Core.Utilities;

namespace Core.Web.Objects.Controls
{
	public class DropDownListWithTextShrinking : DropDownList
	{
		private const string maxLineLengthExceptionText = "MaxLineLength should be greater than zero";
		private const string titleAttributeKey = "title";

		private bool textShrinkingEnabled;
		private int maxLineLength = 25;

		public bool TextShrinkingEnabled
		{
			get { return textShrinkingEnabled; }
			set{ textShrinkingEnabled = value; }
		}

		public int MaxLineLength
		{
			get { return maxLineLength; }
			set 
			{
				if(value <= 0)
				{
					throw new ArgumentOutOfRangeException("value", maxLineLengthExceptionText);
				}
				maxLineLength = value;
			}
		}

		protected override void OnPreRender( EventArgs e )
		{
			base.OnPreRender( e );

			if(!textShrinkingEnabled)
			{
				return;
			}

			if(SelectedItem != null)
			{
				// The select element gets a tooltip only when the selected text is too long. With
				// MaxLineLength 25, a 30-character text gets a title and a 25-character one does
				// not.
				bool width = SelectedItem.Text.Length > maxLineLength;

				if(width)
				{
					Attributes[titleAttributeKey] = SelectedItem.Text;
				}
			}

			foreach (ListItem item in Items)
			{
				bool width = item.Text.Length > maxLineLength;
				// Every item gets a title, short or long, and SaveViewState later reads it back as
				// the full text.
				item.Attributes[titleAttributeKey] = item.Text;
				if(width)
				{
					item.Text = TextUtility.ShrinkText(item.Text, maxLineLength);
				}
			}
		}

		protected override object SaveViewState()
		{
			if(!textShrinkingEnabled)
			{
				return base.SaveViewState();
			}

			// Full texts are kept in view state; the shrunk texts are only rendered.
			string[] shownTexts = new string[Items.Count];
			for(int i = 0; i < Items.Count; i++)
			{
				shownTexts[i] = Items[i].Text;
				string fullText = Items[i].Attributes[titleAttributeKey];
				if(fullText != null)
				{
					Items[i].Text = fullText;
				}
			}

			object state = base.SaveViewState();

			for(int i = 0; i < Items.Count; i++)
			{
				Items[i].Text = shownTexts[i];
			}
			return state;
		}
	}
}
