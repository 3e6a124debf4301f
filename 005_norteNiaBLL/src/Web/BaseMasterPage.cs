using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;

using norteNia.BLL.Common;
using norteNia.BLL.Utilities;
using norteNia.Core.Config;
using norteNia.Core.Logging;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Base master page that derives its own ID from the executing page path and passes the
    /// rendered markup through the configured HTML preprocessor before it reaches the response.
    /// </summary>
    public abstract class BaseMasterPage : MasterPage
    {
        #region Constants

       /// <summary>
       /// GenerateID takes the path text from the first "/" up to the first ".aspx"; both markers
       /// must appear in the lowercased execution path.
       /// </summary>
       private const string clientIdStartSequence = "/";
       private const string clientIdEndSequence = ".aspx";
        #endregion

        #region Fields

        /// <summary>
        /// Gets the default metadata.
        /// </summary>
        private readonly PageMetadata defaultMetadata = new PageMetadata();

        /// <summary>
        /// Gets or sets HTML of the preprocessor.
        /// </summary>
        /// <value>The HTML preprocessor.</value>
        private IHtmlPreprocessor htmlPreprocessor;

        /// <summary>
        /// Empty until ID is first read; an empty value makes the getter generate a fresh ID from
        /// the current request.
        /// </summary>
        private string id = string.Empty;
        
        #endregion Fields
        
        #region Properties
        public abstract ResourcesManager Resources
        {
            get;
        }

        /// <summary>
        /// Pages that implement IMetaPage supply their own metadata; any other page gets this
        /// master's shared default instance.
        /// </summary>
        public PageMetadata Metadata
        {
            get
            {
                IMetaPage metaPage = this.Page as IMetaPage;
                if (metaPage != null)
                {
                    return metaPage.Metadata;
                }

                return defaultMetadata;
            }
        }

        /// <summary>
        /// Gets the HTML preprocessor.
        /// </summary>
        /// <value>The HTML preprocessor.</value>
        public virtual IHtmlPreprocessor HtmlPreprocessor
        {
            get
            {
                // The preprocessor is created once per master page instance and reused for every
                // later read.
                if (htmlPreprocessor == null)
                {
                    // A missing web configuration section or an unset preprocessor type throws
                    // instead of rendering unprocessed markup.
                    if ((ConfigurationContainer.Current.Web != null) && (ConfigurationContainer.Current.Web.HtmlPreprocessorType != null))
                    {
                        // If the configured type does not implement IHtmlPreprocessor, the "as"
                        // cast yields null and Render then fails with a null reference.
                        htmlPreprocessor = Activator.CreateInstance(ConfigurationContainer.Current.Web.HtmlPreprocessorType) as IHtmlPreprocessor;

                    }
                    else
                    {
                        throw new CustomException("Could not initialize HtmlPreprocessor, please specify class in configuration file.");
                    }
                }

                return htmlPreprocessor;
            }
        }

        #endregion Properties

        #region Public methods

		/// <summary>
		/// Renders the content of a server control to the provided writer for display.
		/// </summary>
		/// <param name="writer">The writer to which content is written.</param>
		protected override void Render(HtmlTextWriter writer)
        {
            // The whole page is rendered into memory first so the preprocessor sees the complete
            // markup; 50000 is only the starting capacity and the buffer grows past it.
            StringBuilder buffer = new StringBuilder(50000);
            HtmlTextWriter tempWriter = new HtmlTextWriter(new StringWriter(buffer));

            base.Render(tempWriter);

            // The second argument is passed as false on every render from this master page.
            string html = HtmlPreprocessor.MakeHtmlValid(buffer.ToString(), false);

            writer.Write(html);
        }

        /// <summary>
        /// Gets a value indicating the control.
        /// </summary>
        /// <value>
        /// The computed <see cref="T:System.Web.UI.Control"/> identifier
        /// for a control, which is the <see cref="P:System.Web.UI.Control.ID"/>
        /// value of this control. The default is an empty string ("").
        /// </value>
        ///<exception cref="T:System.Web.HttpException">
        /// Explicitly setting the computed clientID of a server control is not allowed. Control identifiers can be set
        /// only in ASP.NET markup, or by setting the <see cref="P:System.Web.UI.Control.ID"/> property.
        ///</exception>
        public override string ClientID
        {
            get
            {
                // ClientID and UniqueID both return the generated ID, so ASP.NET does not add any
                // naming-container prefix to this master page's own identifiers.
                return ID;
            }
        }

		/// <summary>
		/// Gets a value indicating the control.
		/// </summary>
		/// <value>
		/// A unique control identifier. If the control is not part of a naming container, the value of the <see cref="P:System.Web.UI.Control.ClientID"/> property is the same as the value of the <see cref="P:System.Web.UI.Control.UniqueID"/> property.
		/// </value>
		public override string UniqueID
        {
            get
            {
                return ID;
            }
        }

        #endregion Public methods
        
        #region Methods

       public virtual string GenerateID()
        {
            // Example: "/Shop/Product.Details.aspx" becomes "shop/product.details" after the cut,
            // then "shopproduct$details" once "/" is removed and "." is replaced with the page's
            // IdSeparator.
            string currentPageUrl = Request.CurrentExecutionFilePath.ToLower();
            int startIndex = currentPageUrl.IndexOf(clientIdStartSequence);
            // If ".aspx" is absent, IndexOf returns -1, the length becomes negative and Substring
            // throws.
            int endIndex = currentPageUrl.IndexOf(clientIdEndSequence);
            string result = currentPageUrl.Substring(startIndex + clientIdStartSequence.Length, endIndex - startIndex - clientIdStartSequence.Length);

            // Nested folders are joined without any separator, so "a/bc.aspx" and "ab/c.aspx" both
            // produce "abc".
            return result.Replace(clientIdStartSequence, string.Empty).Replace(".", Page.IdSeparator.ToString());
        }
        #endregion Methods
        
        /// <summary>
		/// Retrieves the ID assigned to this control. 
		/// </summary>
		/// <returns>
		/// ID of the control.
		/// </returns>
		/// <exception cref="T:System.Web.HttpException">
		/// The user directly modified the <see cref="P:System.Web.UI.Control.ID"/> property in render mode.
		/// </exception>
		public sealed override string ID
        {
            get
            {
                // The ID is generated lazily because Request is only available while a request is
                // being processed.
                if (string.IsNullOrEmpty(id))
                {
                    id = GenerateID();
                    // The generated value is also pushed to base.ID so ASP.NET's own ID handling
                    // sees the same value.
                    base.ID = id;
                  }

                    return id;
                }
            set
            {
                // A value set here is kept as is; only a null or empty value makes the getter
                // generate one again.
                id = value;
            }
        }
        
    }
}
