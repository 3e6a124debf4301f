using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using log4net.Core;
using Wintellect.PowerCollections;
using norteNia.Core.Logging;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Applies to a portal's content before output
    /// </summary>
    /// <remarks>
    /// Corrects a html markup (closes self-closing tags, removes not allowed 
    /// "language" and "name" attributes, lowercases configured attributes)
    /// and optionally optimizes it (deletes redundant whitespace 
    /// and duplicated attributes in a tag).</remarks>
    public abstract class AbstractHtmlPreprocessor : IHtmlPreprocessor
    {
        /// <summary>
        /// Expects a name="value" pair, where the value is greedy and runs to the last quote in the
        /// tag text.
        /// </summary>
        private readonly Regex attributePattern = new Regex("(?<name>\\w+)=\"(?<value>.*)\"");
        private readonly Regex languagePattern = new Regex("language=\"\\w*\"\\s*");
        private readonly Regex namePattern = new Regex("name=\"\\w*\"\\s*");
        /// <summary>
        /// Runs of two or more whitespace chars are collapsed to a single space: "a   b"
        /// becomes "a b", while "a b" is left as is.
        /// </summary>
        private readonly Regex redudantSpacesPattern = new Regex(@"[\s\t]{2,}");
        private readonly Regex betweenTagsContent = new Regex("(?<=>)[^<]*?(?=<)", RegexOptions.Multiline);

        /// <summary>
        /// Scanner state shared by the helper methods; ProcessHtml resets it, so one instance
        /// handles only one document at a time.
        /// </summary>
        private int index;
        private StringBuilder result;
        private string currentTag;
        private string html;
        private bool optimizeFlag;
        private int length;

        /// <summary>
        /// Gets a collection of accepting self-closing tags.
        /// For example: &lt;tag1/&gt;
        /// </summary>
        /// <value>A collection of accepting self-closing tags.</value>
        protected abstract Set<string> SelfClosingTags { get; }

        /// <summary>
        /// Gets a collection of not optimizable tags.
        /// Optimization of these tags is dangerous.
        /// It can break a markup.
        /// </summary>
        /// <value>A collection of not optimizable tags.</value>
        protected abstract Set<string> NonOptimizableTags { get; }

        /// <summary>
        /// Gets a collection of accepting "language" attribute.
        /// </summary>
        /// <value>A collection of accepting "language" attribute.</value>
        protected abstract Set<string> TagsAllowingLanguage { get; }

        /// <summary>
        /// Gets a collection of not accepting "name" attribute.
        /// </summary>
        /// <value>A collection of not accepting "name" attribute.</value>
        protected abstract Set<string> TagsNotAllowingName { get; }

        /// <summary>
        /// Gets a collection of attributes, which should be lowercased.
        /// Lowercased attributes are needed by some browsers. 
        /// </summary>
        /// <value>A collection of attributes, which should be lowercased.</value>
        protected abstract Set<string> AttributesToMakeLowercase { get; }

        /// <summary>
        /// Corrects the invalid markup and optimizes it.
        /// </summary>
        /// <param name="htmlInput">The incorrect markup.</param>
        /// <param name="optimize">Whether the markup should be optimized.</param>
        /// <returns>A valid and optimized markup.</returns>
        public string MakeHtmlValid(string htmlInput, bool optimize)
        {
            // Any failure, such as an index running past the end of truncated markup, returns the
            // input unchanged, so the caller gets either fully processed or original markup.
            try
            {
                return ProcessHtml(htmlInput, optimize);
            }
            catch (Exception)
            {
                return htmlInput;
            }
        }

        /// <summary>
        /// Processes the html.
        /// </summary>
        /// <param name="htmlInput">The input html markup.</param>
        /// <param name="optimize">Whether the markup should be optimized.</param>
        /// <returns>A valid and optimized markup.</returns>
        private string ProcessHtml(string htmlInput, bool optimize)
        {
            index = 0;
            optimizeFlag = optimize;
            // All indexes refer to the trimmed text, and length is cached from it.
            html = htmlInput.Trim();
            length = html.Length;
            result = new StringBuilder(length);

            // The XML declaration and doctype are copied verbatim before tag processing starts.
            SkipXmlAndDoctypeTokens();

            // One pass per tag: text and name up to and after '<', then attributes up to '>', then
            // content up to the next '<'.
            while (index < length)
            {
                ScanForATagName();
                if (index >= length)
                {
                    return result.ToString();
                }
                ProcessTagProperties();
                if (index >= length)
                {
                    return result.ToString();
                }
                ProcessTagContent();
            }
            return result.ToString();
        }

        /// <summary>
        /// Appends the current char to the result and iterates the index.
        /// </summary>
        private void ProcessOneChar()
        {
            result.Append(html[index]);
            index++;
        }

        /// <summary>
        /// Skips the XML and doctype tags from the markup.
        /// </summary>
        private void SkipXmlAndDoctypeTokens()
        {
            while (index < length)
            {
                // Reads one char past '<', so a '<' as the last char throws and the caller falls
                // back to the original input.
                if (html[index] == '<' && html[index + 1] != '?' && html[index + 1] != '!')
                {
                    return;
                }
                ProcessOneChar();
            }
        }

        /// <summary>
        /// Scans the next token for the tag name.
        /// </summary>
        private void ScanForATagName()
        {
            bool scanned = true;
            currentTag = "";

            // Text before the tag is copied as is; reaching the end means no tag remains.
            while (html[index] != '<')
            {
                ProcessOneChar();
                if (index >= length)
                {
                    scanned = false;
                    break;
                }
            }
            if (scanned)
            {
                ProcessOneChar();
                StringBuilder tag = new StringBuilder();
                // The name is the leading letters and digits, so a closing tag like "</p>" yields
                // an empty name and matches none of the configured sets.
                while (Char.IsLetterOrDigit(html[index]))
                {
                    tag.Append(html[index]);
                    ProcessOneChar();
                }
                currentTag = tag.ToString();
            }
        }

        /// <summary>
        /// Processes the properties of a tag.
        /// </summary>
        private void ProcessTagProperties()
        {
            const string emptyString = "";

            StringBuilder properties = new StringBuilder();

            // Attributes are buffered rather than copied so they can be rewritten; the closing '>'
            // is appended by ProcessOneChar at the end.
            while (html[index] != '>')
            {
                properties.Append(html[index]);
                index++;
            }

            string processedProperties = properties.ToString();

            // For example, a listed tag with text ` src="a"` becomes ` src="a"/`.
            if (SelfClosingTags.Contains(currentTag) && !processedProperties.EndsWith("/"))
            {
                properties.Append("/");
                processedProperties = properties.ToString();
            }

            // A null set disables language stripping; otherwise the attribute is stripped from
            // every tag not in the set.
            if (TagsAllowingLanguage != null && !TagsAllowingLanguage.Contains(currentTag))
            {
                processedProperties = languagePattern.Replace(processedProperties, emptyString);
            }

            // Unlike language, name is stripped only from the listed tags.
            if (TagsNotAllowingName != null && TagsNotAllowingName.Contains(currentTag))
            {
                processedProperties = namePattern.Replace(processedProperties, emptyString);
            }

            // Optimization runs before lowercasing; lowercasing always applies, even when optimize
            // is false.
            if (optimizeFlag)
            {
                processedProperties = RemoveRedundantSpaces(processedProperties);
                processedProperties = RemoveDuplicatingAttributes(processedProperties);
            }
            processedProperties = MakeLowered(processedProperties);

            result.Append(processedProperties);
            ProcessOneChar();
        }

        /// <summary>
        /// Removes the duplicating attributes.
        /// Duplicated attributes break some browsers and should be deleted. 
        /// </summary>
        /// <param name="properties">A sequence of tag's attributes.</param>
        /// <returns>A tag properties without duplications.</returns>
        private string RemoveDuplicatingAttributes(string properties)
        {
            // Empty text and text starting with "/" are returned untouched.
            if (string.IsNullOrEmpty(properties) || properties.StartsWith("/"))
            {
                return properties;
            }

            MatchCollection attributesMatches = attributePattern.Matches(properties);

            Dictionary<string, string> attributes = new Dictionary<string, string>();
            foreach (Match match in attributesMatches)
            {
                if (match.Groups["name"].Success && match.Groups["value"].Success)
                {
                    string attributeName = match.Groups["name"].ToString();
                    string attributeValue = match.Groups["value"].ToString();

                    // The first occurrence wins; a later differing value is logged and dropped,
                    // and an identical one is dropped silently.
                    if (!attributes.ContainsKey(attributeName))
                    {
                        attributes.Add(attributeName, attributeValue);
                    }
                    else if (attributeValue != attributes[attributeName])
                    {
                        Logger.Log(Level.Info, string.Format(@"A <{0}> tag had duplicated ""{1})"" property with different values: ""{2}"" and ""{3}"". The value ""{3}"" was deleted.",
                                                                 currentTag, attributeName, attributes[attributeName], attributeValue));
                    }
                }
            }

            StringBuilder resultString = new StringBuilder("");
            // Rebuilt attributes follow the dictionary's enumeration order.
            foreach (KeyValuePair<string, string> pair in attributes)
            {
                resultString.Append(" " + pair.Key + "=\"" + pair.Value + "\"");
            }
            if (properties.EndsWith("/"))
            {
                resultString.Append("/");
            }
            return resultString.ToString();
        }

        /// <summary>
        /// Makes the token lowered.
        /// </summary>
        /// <param name="token">The input sequence of chars.</param>
        /// <returns>Result.</returns>
        private string MakeLowered(string token)
        {
            foreach (string attribute in AttributesToMakeLowercase)
            {
                // Plain case-sensitive substring replace, so a match inside an attribute value is
                // lowercased too.
                token = token.Replace(attribute, attribute.ToLower());
            }
            return token;
        }

        /// <summary>
        /// Processes a tag content.
        /// </summary>
        private void ProcessTagContent()
        {
            if (optimizeFlag)
            {
                // The content of these tags is copied verbatim up to the first matching closing
                // tag; nested tags of the same name are not tracked.
                if (NonOptimizableTags.Contains(currentTag))
                {
                    while (html.Substring(index, currentTag.Length + 3) != ("</" + currentTag + ">"))
                    {
                        ProcessOneChar();
                    }
                    return;
                }

                StringBuilder content = new StringBuilder();
                // Content is buffered up to the next '<' and then has whitespace runs collapsed.
                // Without optimize, the next ScanForATagName copies the content unchanged.
                while (html[index] != '<')
                {
                    content.Append(html[index]);
                    index++;
                }
                string optimizedContent = RemoveRedundantSpaces(content.ToString());

                result.Append(optimizedContent);
            }
        }

        /// <summary>
        /// Removes the redundant spaces from a sequence of chars.
        /// </summary>
        /// <param name="text">The input sequence of chars.</param>
        /// <returns>Result.</returns>
        private string RemoveRedundantSpaces(string text)
        {
            return redudantSpacesPattern.Replace(text, " ");
        }

        /// <summary>
        /// Trims the content.
        /// </summary>
        /// <param name="match">The match.</param>
        /// <returns>A trimmed content.</returns>
        public string TrimContentHandler(Match match)
        {
            // Has the shape of a MatchEvaluator, so it can be passed to Regex.Replace.
            return match.ToString().Trim();
        }
    }
}
