/*
 * Turns a searchable item into a Lucene document. The item is first mapped to a search result by
 * the converter from EntityConverterFactory. Its common fields and any type-specific custom
 * properties are then added as document fields.
 */
namespace Core.BLL.Searching {
    using Core.BLL.Searching.SearchResultCreation;
    using Core.DBO.Entity;

    using norteNia.Integration.Lucene.Index;

    using Lucene.Net.Documents;

    public class CoreDocumentConverter : IDocumentConverter<ISearchableItem> {
        private readonly IEntityConverter entityConverter = EntityConverterFactory.CreateEntityConverter();

        public Document GetDocument(ISearchableItem item) {
            var document = new Document();
            var searchResult = entityConverter.GetSearchResult(item);

            // The Id joins the entity type and the item ID, so Product and 42 give Product42, and
            // items of different types with the same ID stay distinct. It is NOT_ANALYZED so that
            // removal by an exact term can match it.
            AddFieldToDocument(document, "Id", searchResult.EntityType + item.ID.ToString(), Field.Store.YES, Field.Index.NOT_ANALYZED);
            AddFieldToDocument(document, "Title", searchResult.Item.Title, Field.Store.YES, Field.Index.ANALYZED);
            AddFieldToDocument(document, "ShortDescription", searchResult.Item.ShortDescription, Field.Store.YES, Field.Index.ANALYZED);
            AddFieldToDocument(document, "Description", searchResult.Item.Description, Field.Store.YES, Field.Index.ANALYZED);
            AddFieldToDocument(document, "PageUrl", searchResult.Item.Url, Field.Store.YES, Field.Index.ANALYZED);
            // Image name, entity type and price are stored for display but not indexed, so they
            // can't be searched on.
            AddFieldToDocument(document, "ImageName", searchResult.Item.ImageName, Field.Store.YES, Field.Index.NO);
            AddFieldToDocument(document, "EntityType", searchResult.EntityType.ToString(), Field.Store.YES, Field.Index.NO);
            AddFieldToDocument(document, "Price", item.Price.ToString(), Field.Store.YES, Field.Index.NO);

            AddTypeSpecificFieldsToDocument(searchResult, document);

            return document;
        }

        protected static void AddFieldToDocument(
            Document document, string name, string value, Field.Store fieldStore, Field.Index fieldIndex) {
            // Null or empty values become empty fields, so every document carries all of its field
            // names.
            if (!string.IsNullOrEmpty(value)) {
                document.Add(new Field(name, value, fieldStore, fieldIndex));
            } else {
                document.Add(new Field(name, string.Empty, fieldStore, fieldIndex));
            }
        }

        private static void AddTypeSpecificFieldsToDocument(SearchResults.SearchResult searchResult, Document document) {
            // Each custom property becomes a stored, unindexed field named with the cust_ prefix,
            // so the key Enabled becomes cust_Enabled.
            foreach (var pair in searchResult.CustomProperties) {
                AddFieldToDocument(document, FieldNames.CustomFieldsPrefix + pair.Key, pair.Value.ToString(), Field.Store.YES, Field.Index.NO);
            }
        }
    }
}
