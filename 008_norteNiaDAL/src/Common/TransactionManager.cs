using System;
using System.Data.SqlClient;

namespace norteNia.DAL.Common
{
	/// <summary>
	/// Manages the SQL SERVER 2005 database transction support.
	/// </summary>
	public class TransactionManager
	{
		#region Private Members
		/// <summary>
		/// Wraps one caller-supplied SqlConnection, with at most one transaction open at a time.
		/// </summary>
		private readonly SqlConnection connection;
		private SqlTransaction transaction;
		private bool transactionOpen;
		#endregion

		#region Public Members
		/// <summary>
		/// Initialize this DBTransaction class with a connection object.
		/// </summary>
		/// <param name="connection">SqlConnection to use when a database is opened.</param>
		public TransactionManager(SqlConnection connection)
		{
			this.connection = connection;
		}
		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		/// <exception cref="DBException">DBException</exception>
		public string ConnectionString
		{
			get { return connection.ConnectionString; }
			set
			{
				// Changing the connection string is refused while a transaction is open.
				if (IsOpen) throw new DBException("Connection string cannot be changed during a transaction");
				connection.ConnectionString = value;
			}
		}

		/// <summary>
		/// Gets the transaction object.
        /// </summary>
		internal SqlTransaction TransactionObject
		{
			// Null before the first BeginTransaction. After Commit or Rollback it still returns
			// the disposed object.
			get { return transaction; }
		}

		/// <summary>
		/// Gets a value indicating whether the instance of <see cref="TransactionManager"/> class has open transaction.
        /// </summary>
        /// <value><c>true</c> if the instance of <see cref="TransactionManager"/> class has open transaction; otherwise, <c>false</c>.</value>
		public bool IsOpen
		{
			get { return transactionOpen; }
		}
		/// <summary>
		/// Begin a database transction.
        /// </summary>
		/// <exception cref="DBException">DBException</exception>
		public void BeginTransaction()
		{
			// The connection must already be open, or SqlConnection.BeginTransaction throws
			// InvalidOperationException.
			if (IsOpen)	throw new DBException("Transaction already open.");
			try
			{
				transaction = connection.BeginTransaction();
				// The flag is set only after BeginTransaction succeeds, so a failure leaves IsOpen
				// false.
				transactionOpen = true;
			}
			catch (Exception e)
			{
				if (transaction != null) transaction.Dispose();
				throw e;
			}
		}
		/// <summary>
		/// Commit all queries that have been executed since the call to BeginTransaction.
        /// </summary>
		/// <exception cref="DBException">DBException</exception>
		public void Commit()
		{
			if (!IsOpen) throw new DBException("Transaction needs to begin first.");
			// If Commit throws, IsOpen stays true, so Rollback can still be called.
			transaction.Commit();
			transaction.Dispose();
			transactionOpen = false;
		}
		/// <summary>
		/// Rollback all queries that have been executed since the call to BeginTransaction.
        /// </summary>
		/// <exception cref="DBException">DBException</exception>
		public void Rollback()
		{
			if (!IsOpen) throw new DBException("Transaction needs to begin first.");
            transaction.Rollback();
            transaction.Dispose();
            transactionOpen = false;
		}
		#endregion
	}
}
