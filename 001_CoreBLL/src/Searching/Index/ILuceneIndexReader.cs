/*
 * Declares a disposable Lucene index reader that deletes the documents matching a term.
 */
using System;
using Lucene.Net.Index;

namespace Core.BLL.Searching.Index
{
    public interface ILuceneIndexReader : IDisposable
    {
        void DeleteDocuments(Term term);

        void Close();
    }
}
