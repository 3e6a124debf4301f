using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using norteNia.Core.Helper;

namespace Core.BLL.Searching.Index
{
    public class DefaultLuceneIndexWriter : DisposableResource, ILuceneIndexWriter
    {
        private readonly IndexWriter writer;

        /// <summary>
        /// A create value of true starts a new index, replacing any index already in the folder.
        /// </summary>
        public DefaultLuceneIndexWriter(string directory, Analyzer analyzer, bool create)
        {
            this.writer = new IndexWriter(directory, analyzer, create);
        }
        public DefaultLuceneIndexWriter(string directory, bool create)
            : this(directory, new StandardAnalyzer(), create)
        { }
        /// <summary>
        /// Opens the existing index to add documents rather than creating one.
        /// </summary>
        public DefaultLuceneIndexWriter(string directory)
            : this(directory, false)
        { }
        public void AddDocument(Lucene.Net.Documents.Document document)
        {
            writer.AddDocument(document);
        }

        public void AddDocument(Lucene.Net.Documents.Document document, Analyzer analyzer)
        {
            writer.AddDocument(document, analyzer);
        }

        public void Optimize()
        {
            writer.Optimize();
        }

        public void Close()
        {
            writer.Close();
        }

        /// <summary>
        /// Closes the writer only on explicit disposal, because during finalization the managed
        /// IndexWriter may already have been finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                writer.Close();
            }
            base.Dispose(disposing);
        }
    }
}
