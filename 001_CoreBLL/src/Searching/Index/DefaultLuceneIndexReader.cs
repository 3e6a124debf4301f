using System;
using norteNia.Core.Helper;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;

namespace Core.BLL.Searching.Index
{
	/// <summary>
	/// Default reader for Lucene index
	/// </summary>
	public class DefaultLuceneIndexReader : DisposableResource, ILuceneIndexReader
	{
		private readonly IndexWriter reader;

		/// <summary>
		/// Initializes a new instance of the <see cref="DefaultLuceneIndexReader"/> class.
		/// </summary>
		/// <param name="directory">The directory.</param>
		public DefaultLuceneIndexReader(string directory)
		{
			// The reader is opened as soon as the object is built and stays open until Close or
			// Dispose is called.
			reader = new IndexWriter(FSDirectory.Open(directory), new IndexWriterConfig(LuceneVersion.LUCENE_48, new StandardAnalyzer(LuceneVersion.LUCENE_48)));
		}

		/// <summary>
		/// Deletes the documents related to a term.
		/// </summary>
		/// <param name="term">The term.</param>
		public void DeleteDocuments(Term term)
		{
			// Deletes through the reader, so the deletions take effect only when this reader is
			// closed.
			reader.DeleteDocuments(term);
		}

		/// <summary>
		/// Closes the specified reader.
		/// </summary>
		public void Close()
		{
			reader.Dispose();
		}

		/// <summary>
		/// Calls Close methode to release Lucene reader.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> [disposing].</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Close is called here as well as in Close(), so calling both closes the reader
				// twice.
				reader.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
