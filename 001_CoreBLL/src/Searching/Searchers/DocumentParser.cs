/*
 * Turns a stored Lucene document into a SearchResult. It reads the EntityType field to set the
 * result's type and builds an ISearchableItem, resolved from the IoC container, from the stored
 * Id, Price and text fields. It then copies every field whose name starts with "cust_" into
 * CustomProperties. The featured flag and relevance are passed through from the caller unchanged.
 */
using System;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;
using Core.DBO.Static;
using norteNia.Core.Extension;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using Lucene.Net.Documents;
using Lucene.Net.Index;

namespace Core.BLL.Searching.Searchers
{
	/// <summary>
	/// Converts Lucene documents into search results.
	/// </summary>
	public class DocumentParser : IDocumentParser
	{
		#region IDocumentParser Members

		public SearchResult GetSearchResult(Document document, bool isFeatured, float? relevance)
		{
			// Unlike the text fields read through GetStringValue, EntityType is read with no null
			// check, so every indexed document must store it; Id and Price are read the same way
			// below.
			string entityTypeString = document.GetField("EntityType").GetStringValue();
			
			// Get EntityType
			EntityType entityType = entityTypeString.ToEnum<EntityType>();

			// Build the Search Result
			SearchResult searchResult = new SearchResult
				                        	{
				                        		Item = GetSearchableItem(document),
				                        		EntityType = entityType,
				                        		IsFeatured = isFeatured,
				                        		Relevance = relevance
				                        	};

			// Parse Custom Fields
			ParseCustomFields(searchResult, document);
			
			
			return searchResult;
		}

		#endregion



		private static ISearchableItem GetSearchableItem(Document document)
		{
			IObjectFormatter formatter = IoC.Resolve<IObjectFormatter>();

			// id (the entity type prefix is removed from the stored value)
			string entityTypeString = document.GetField("EntityType").GetStringValue();
			// The stored Id carries the entity type text, which is stripped before parsing; for
			// example EntityType "Product" and Id "Product42" leave "42".
			string idString = document.GetField("Id").GetStringValue().Replace(entityTypeString, string.Empty);
			int id = formatter.ParseInt(idString).NullSafe();
			string p = document.GetField("Price").GetStringValue();
			decimal price = IoC.Resolve<IObjectFormatter>().ParseMoney(p).NullSafe();
			ISearchableItem searchableItem = IoC.Resolve<ISearchableItem>();
			searchableItem.ID = id;
			searchableItem.Title = GetStringValue(document, "Title");
			searchableItem.Url = GetStringValue(document, "PageUrl");
			searchableItem.ShortDescription = GetStringValue(document, "ShortDescription");
			searchableItem.Description = GetStringValue(document, "Description");
			searchableItem.ImageName = GetStringValue(document, "ImageName");
			searchableItem.Price = price;

			return searchableItem;
		}

		/// <summary>
		/// Lets optional text fields be absent: a missing field gives an empty string instead of a
		/// null.
		/// </summary>
		private static string GetStringValue(Document document, string fieldName)
		{
			IIndexableField field = document.GetField(fieldName);
			
			if(field != null)
			{
				return field.GetStringValue();
			}

			return string.Empty;
		}

		private static void ParseCustomFields(SearchResult searchResult, Document document)
		{
			System.Collections.IEnumerable fields = document.Fields;

			foreach (Field field in fields)
			{
				string fieldName = field.Name;
				// For example a field named "cust_Color" is stored under the key "Color"; fields
				// without the prefix are skipped.
				if (fieldName.StartsWith("cust_"))
				{
					string key = fieldName.Remove(0, "cust_".Length);
					searchResult.CustomProperties.Add(key, field.GetStringValue());
				}
			}
		}
	}
}
