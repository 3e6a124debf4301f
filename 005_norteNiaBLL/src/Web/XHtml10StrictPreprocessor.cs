/*
 * Configures AbstractHtmlPreprocessor for XHTML 1.0 Strict by supplying fixed sets of tags and
 * attributes through its overridden properties. It holds no logic of its own; the base class reads
 * the sets. Each set is built once per instance and returned as it stands, so changing a returned
 * set changes it for every later use by the same instance.
 */
using Wintellect.PowerCollections;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Provides methods to preprocess HTML
    /// </summary>
    public class XHtml10StrictPreprocessor : AbstractHtmlPreprocessor
    {
        #region Constants

        /// <summary>
        /// Tag names are lower case, so a lookup spelled differently, such as BR, does not match
        /// this set.
        /// </summary>
        private readonly Set<string> selfClosingTags = new Set<string>() 
                                                                 { 
                                                                     "br", "input", "img"
                                                                 };

        /// <summary>
        /// Lists script, textarea and pre as the only tags marked non-optimizable in this
        /// configuration.
        /// </summary>
        private readonly Set<string> nonOptimizableTags = new Set<string>() 
                                                                    { 
                                                                        "script", "textarea", "pre"
                                                                    };

        /// <summary>
        /// Left empty, so under Strict no tag is listed as allowing a language attribute; the
        /// Transitional variant lists script here.
        /// </summary>
        private readonly Set<string> tagsAllowingLanguage = new Set<string>() 
                                                                      { 
                                                                      };

        /// <summary>
        /// Only form is listed as not allowing a name attribute.
        /// </summary>
        private readonly Set<string> tagsNotAllowingName = new Set<string>() 
                                                                     { 
                                                                         "form"
                                                                     };

        /// <summary>
        /// Entries are whole attribute texts, including quotes and capitalised values, so a
        /// spelling such as valign="TOP" is not in the set.
        /// </summary>
        private readonly Set<string> attributesToMakeLowercase = new Set<string>() 
                                                                          { 
                                                                              "valign=\"Top\"", "valign=\"Bottom\"", "valign=\"Middle\"", 
                                                                              "align=\"Center\"", "align=\"Right\"", "align=\"Left\"" 
                                                                          };

        #endregion Constants
        
        #region Properties

        /// <summary>
        /// Each override returns the same field instance rather than a copy.
        /// </summary>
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
