using System.Collections;
using System.Collections.Generic;

namespace norteNia.BLL.Web.UrlBuilding
{
    /// <summary>
    /// Redirection parameter manager that applies Add, Remove and enumeration to whatever
    /// dictionary the subclass returns from GetRedirectionParameters.
    /// </summary>
    public abstract class AbstractRedirectionManager: IRedirectionParametersManager
    {
		/// <summary>
		/// Sets the redirection parameters.
		/// </summary>
		/// <param name="redirectionParameters">The redirection parameters.</param>
		public abstract void SetRedirectionParameters(IDictionary<string, string> redirectionParameters);

		/// <summary>
		/// Gets the redirection parameters.
		/// </summary>
		public abstract IDictionary<string, string> GetRedirectionParameters();

		/// <summary>
		/// Clears the redirection parameters.
		/// </summary>
		public abstract void ClearRedirectionParameters();

        #region Methods

        #region IRedirectionParametersManager members

		/// <summary>
		/// Adds a value of redirection parameter with the specified key
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		public void Add(string key, string value)
		{
            // Dictionary.Add throws on a key that already exists; Remove of a missing key does
            // nothing.
            GetRedirectionParameters().Add(key, value);
		}

		/// <summary>
		/// Removes a value of redirection parameter with the specified key
		/// </summary>
		/// <param name="key">The key.</param>
		public void Remove(string key)
		{
            GetRedirectionParameters().Remove(key);
        }

        #endregion

        #region IEnumerable members

        IEnumerator<KeyValuePair<string, string>> IEnumerable<KeyValuePair<string, string>>.GetEnumerator()
        {
			return GetRedirectionParameters().GetEnumerator();
		}

		/// <summary>
		/// The non-generic enumerator goes through the explicit generic implementation so both
		/// enumerate the same pairs.
		/// </summary>
		public IEnumerator GetEnumerator()
        {
			return ((IEnumerable<KeyValuePair<string, string>>)this).GetEnumerator();
		}
        #endregion

        #endregion
    }
}
