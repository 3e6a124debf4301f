/*
 * Same shape as the Strict preprocessor, with two differences for XHTML 1.0 Transitional: script
 * is listed as allowing a language attribute, and the set of tags not allowing a name is never
 * assigned. Each set is built once per instance and returned as it stands.
 */
using Wintellect.PowerCollections;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Provides methods to preprocess HTML
    /// </summary>
    public class XHtml10TransitionalPreprocessor : AbstractHtmlPreprocessor
    {
        #region Constants
		
		private readonly Set<string> selfClosingTags = new Set<string>() 
                                                                 { 
                                                                     "br", "input", "img"
                                                                 };

		private readonly Set<string> nonOptimizableTags = new Set<string>() 
                                                                    { 
                                                                        "script", "textarea", "pre"
                                                                    };

		/// <summary>
		/// Unlike the Strict variant, script is listed here as allowing a language attribute.
		/// </summary>
		private readonly Set<string> tagsAllowingLanguage = new Set<string>() 
                                                                      { 
                                                                          "script"
                                                                      };

		/// <summary>
		/// This field has no initializer and is never assigned, so it stays null.
		/// </summary>
		private readonly Set<string> tagsNotAllowingName;

		/// <summary>
		/// Holds the same exact, quote-inclusive attribute texts as the Strict variant.
		/// </summary>
		private readonly Set<string> attributesToMakeLowercase = new Set<string>() 
                                                                          { 
                                                                              "valign=\"Top\"", "valign=\"Bottom\"", "valign=\"Middle\"",
                                                                              "align=\"Center\"", "align=\"Right\"", "align=\"Left\"" 
                                                                          };

        #endregion Constants
        
        #region Properties

        protected override Set<string> SelfClosingTags
        {
            get
            {
                return selfClosingTags;
            }
        }

        protected override Set<string> NonOptimizableTags
        {
            get
            {
                return nonOptimizableTags;
            }
        }

        protected override Set<string> TagsAllowingLanguage
        {
            get
            {
                return tagsAllowingLanguage;
            }
        }

        /// <summary>
        /// Returns the unassigned field, so the base class receives null here rather than an empty
        /// set.
        /// </summary>
        protected override Set<string> TagsNotAllowingName
        {
            get
            {
                return tagsNotAllowingName;
            }
        }

        protected override Set<string> AttributesToMakeLowercase
        {
            get
            {
                return attributesToMakeLowercase;
            }
        }

        #endregion Properties
    }
}
