/*
 * Wraps a Lucene.Net 4.8 IndexWriter over a file-system directory so callers can add documents,
 * merge the index and release it. The constructors chain to the full one, defaulting to
 * StandardAnalyzer and append mode. Close and Dispose both dispose the writer.
 */
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;
using norteNia.Core.Helper;

namespace Core.BLL.Searching.Index
{
    public class DefaultLuceneIndexWriter : DisposableResource, ILuceneIndexWriter
    {
        private readonly IndexWriter writer;

        public DefaultLuceneIndexWriter(string directory, Analyzer analyzer, bool create)
        {
            // Create true uses CREATE, replacing any existing index; false uses APPEND, which
            // needs an index already in the directory.
            this.writer = new IndexWriter(FSDirectory.Open(directory), new IndexWriterConfig(LuceneVersion.LUCENE_48, analyzer) { OpenMode = create ? OpenMode.CREATE : OpenMode.APPEND });
        }
        public DefaultLuceneIndexWriter(string directory, bool create)
            : this(directory, new StandardAnalyzer(LuceneVersion.LUCENE_48), create)
        { }
        public DefaultLuceneIndexWriter(string directory)
            : this(directory, false)
        { }
        public void AddDocument(Lucene.Net.Documents.Document document)
        {
            writer.AddDocument(document);
        }

        public void AddDocument(Lucene.Net.Documents.Document document, Analyzer analyzer)
        {
            // The given analyzer applies to this document only.
            writer.AddDocument(document, analyzer);
        }

        public void Optimize()
        {
            // Merges every segment into one, which rewrites the whole index.
            writer.ForceMerge(1);
        }

        public void Close()
        {
            writer.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // The writer is disposed only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                writer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
