/*
 * Manages the Lucene index kept in IndexPath.IndexDirectory: creating, clearing, optimizing,
 * adding to and removing from it. Each operation opens its own writer or reader and disposes it at
 * the end. An index counts as empty when its directory is missing or holds no files.
 */
namespace Core.BLL.Searching.Index {
    using System;
    using System.Collections.Generic;

    using norteNia.Core.Helper;
    using norteNia.Core.Logging;
    using norteNia.Integration.Lucene.Index;
    using norteNia.Integration.Lucene.Utility;

    using Lucene.Net.Documents;
    using Lucene.Net.Index;

    using log4net.Core;

    public class CoreSearchIndex : ISearchIndex {
        public bool IsEmpty() {
            return !IndexPath.IndexDirectory.Exists || IndexPath.IndexDirectory.GetFiles().Length == 0;
        }

        public void CreateIndex() {
            // Opening and disposing a writer on an empty directory is enough to lay down a new
            // index.
            using (this.CreateWriter()) {
                //// do nothing
            }
        }

        public void Clear() {
            if (IndexPath.IndexDirectory.Exists) {
                try {
                    IndexPath.IndexDirectory.Delete(true);
                    // Recreates the index directory after deletion. Failures in either step are
                    // logged, not thrown.
                    IndexPath.Initialize();
                } catch (Exception ex) {
                    Logger.LogException(ex);
                }
            }
        }

        public void Optimize() {
            if (this.IsEmpty()) {
                return;
            }

            using (var writer = this.CreateWriter()) {
                writer.Optimize();
            }
        }

        /// <summary>
        /// Opens a writer for each document, whereas AddDocuments shares one writer across a whole
        /// batch.
        /// </summary>
        public void AddDocument(Document document) {
            using (var writer = this.CreateWriter())
                writer.AddDocument(document);
        }

        public void AddDocuments(IEnumerable<Document> documents) {
            using (var writer = this.CreateWriter()) {
                foreach (var document in documents) {
                    writer.AddDocument(document);
                }
            }
        }

        public void RemoveDocument(string id) {
            try {
                // Deletes every document whose Id field equals the given id. Errors are logged as
                // a warning and swallowed, so a failed removal doesn't reach the caller.
                using (var reader = this.CreateReader()) {
                    reader.DeleteDocuments(new Term(FieldNames.IdField, id));
                }
            } catch (Exception ex) {
                Logger.LogFormat(
                    Level.Warn, "Some errors have occured on removing item from search index ({0} - {1}).",
                    ex.GetType(), ex.Message);
            }
        }

        public void RemoveDocument(Document document) {
            Check.IsValidType<Document>(document, "document");

            string id = document.GetField(FieldNames.IdField).GetStringValue();

            this.RemoveDocument(id);
        }

        private ILuceneIndexWriter CreateWriter() {
            // Emptiness is checked before the writer is built and is passed to it. Afterwards the
            // directory info is refreshed, so IsEmpty sees the files the writer created.
            var isIndexEmpty = this.IsEmpty();
            var writer = new DefaultLuceneIndexWriter(IndexPath.IndexDirectory.FullName, isIndexEmpty);
            if (isIndexEmpty) {
                IndexPath.IndexDirectory.Refresh();
            }

            return writer;
        }

        private ILuceneIndexReader CreateReader() {
            return new DefaultLuceneIndexReader(IndexPath.IndexDirectory.FullName);
        }
    }
}
