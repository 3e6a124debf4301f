/*
 * Tests LuceneIndexer against a real Lucene index kept in a throwaway folder. Converter turns each
 * item, an array of id and title, into a document with an exact "id" field and a word-split
 * "title" field. TempIndex serves as the ISearchIndex: each change opens its own writer and
 * commits it, so every later Find opens a fresh reader that sees the change, and removals go by
 * the "id" term. Removals counts removal calls so the test can check that none were made. xUnit
 * builds a new instance for each test and calls Dispose after it, which deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using norteNia.Integration.Lucene.Index;
using Xunit;

namespace norteNia.Integration.Lucene.Tests
{
    /// <summary>
    /// LuceneIndexer over a Lucene index in a temporary folder.
    /// </summary>
    public class LuceneIndexerTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps parallel runs apart. The folder is not created here, so
        /// Dispose deletes it only if a writer created it.
        /// </summary>
        private readonly DirectoryInfo folder = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "lucene-" + Guid.NewGuid()));

        public void Dispose()
        {
            if (folder.Exists) folder.Delete(true);
        }

        [Fact]
        public void AddRewriteAndRemove_KeepOneDocumentPerItem()
        {
            TempIndex index = new TempIndex(folder);
            LuceneIndexer<string[]> indexer = new LuceneIndexer<string[]> { SearchIndex = index, DocumentConverter = new Converter() };

            // No index exists on disk yet, and the test expects this removal to make no
            // RemoveDocument call, since such a call would raise Removals.
            indexer.RemoveItem(new[] { "1", "red shoes" });
            Assert.Equal(0, index.Removals);

            indexer.AddItem(new[] { "1", "red shoes" });
            Assert.Equal(new[] { "1" }, index.Find("title", "shoes"));

            // A rewrite must leave exactly one document for id "1": the old title's words no
            // longer match, and the id and the new words each find it once.
            indexer.RewriteItem(new[] { "1", "blue boots" });
            Assert.Empty(index.Find("title", "shoes"));
            Assert.Equal(new[] { "1" }, index.Find("id", "1"));
            Assert.Equal(new[] { "1" }, index.Find("title", "boots"));

            indexer.AddItems(new[] { new[] { "2", "green boots" }, new[] { "3", "hat" } });
            // Find sorts its ids, so this order holds whatever the scores are.
            Assert.Equal(new[] { "1", "2" }, index.Find("title", "boots"));

            indexer.RemoveItem(new[] { "2", "green boots" });
            Assert.Equal(new[] { "1" }, index.Find("title", "boots"));
            Assert.Equal(new[] { "3" }, index.Find("title", "hat"));
        }

        private class Converter : IDocumentConverter<string[]>
        {
            public Document GetDocument(string[] item)
            {
                // StringField indexes "1" as a single untouched term, so TermQuery on "id" matches
                // it exactly. TextField is split by the writer's StandardAnalyzer, so "red shoes"
                // matches the lowercase term "shoes".
                return new Document { new StringField("id", item[0], Field.Store.YES), new TextField("title", item[1], Field.Store.YES) };
            }
        }

        /// <summary>
        /// Minimal ISearchIndex on a folder: one writer per change, documents removed by their "id".
        /// </summary>
        private class TempIndex : ISearchIndex
        {
            private readonly global::Lucene.Net.Store.Directory directory;
            public int Removals;

            public TempIndex(DirectoryInfo folder)
            {
                directory = FSDirectory.Open(folder);
            }

            /// <summary>
            /// The using block disposes each writer right after its commit, which releases the
            /// index's write lock; a second writer opened while another was still open would fail.
            /// </summary>
            private void Write(Action<IndexWriter> change)
            {
                using (IndexWriter writer = new IndexWriter(directory, new IndexWriterConfig(LuceneVersion.LUCENE_48, new StandardAnalyzer(LuceneVersion.LUCENE_48))))
                {
                    change(writer);
                    writer.Commit();
                }
            }

            /// <summary>
            /// TermQuery skips the analyzer, so the term must already be in indexed form, for
            /// example lowercase "boots". Only the first 10 hits are read.
            /// </summary>
            public List<string> Find(string field, string term)
            {
                List<string> ids = new List<string>();
                using (DirectoryReader reader = DirectoryReader.Open(directory))
                {
                    IndexSearcher searcher = new IndexSearcher(reader);
                    foreach (ScoreDoc hit in searcher.Search(new TermQuery(new Term(field, term)), 10).ScoreDocs)
                        ids.Add(searcher.Doc(hit.Doc).Get("id"));
                }
                ids.Sort();
                return ids;
            }

            public bool IsEmpty()
            {
                // DirectoryReader.Open throws when the folder holds no index, so a missing index
                // counts as empty.
                if (!DirectoryReader.IndexExists(directory)) return true;
                using (DirectoryReader reader = DirectoryReader.Open(directory)) return reader.NumDocs == 0;
            }

            /// <summary>
            /// Nothing is needed here: the first IndexWriter creates the index, since
            /// IndexWriterConfig opens in create-or-append mode by default.
            /// </summary>
            public void CreateIndex() { }
            public void Clear() { Write(w => w.DeleteAll()); }
            public void Optimize() { Write(w => w.ForceMerge(1)); }
            public void AddDocument(Document document) { Write(w => w.AddDocument(document)); }
            public void AddDocuments(IEnumerable<Document> documents) { Write(w => w.AddDocuments(documents)); }
            public void RemoveDocument(Document document) { RemoveDocument(document.Get("id")); }
            /// <summary>
            /// The count goes up before the write, so a call counts even when no document has that
            /// id.
            /// </summary>
            public void RemoveDocument(string id) { Removals++; Write(w => w.DeleteDocuments(new Term("id", id))); }
        }
    }
}
