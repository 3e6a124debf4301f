using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using norteNia.Controls.Constants;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;

namespace norteNia.Controls.Utilities
{
	/// <summary>
	/// Represents a helper, that called by <see cref="IRichInput"/> implementors.
	/// </summary>
	public class InputsUtility
	{
        /// <summary>
        /// Created on first use. Since nothing else assigns the field, it is always a
        /// DefaultValuePreprocessor.
        /// </summary>
        private static IValuePreprocessor valuePreprocessor;

        public static IValuePreprocessor ValuePreprocessor
        {
            get
            {
                if (valuePreprocessor == null)
                {
                    valuePreprocessor = new DefaultValuePreprocessor();
                }

                return valuePreprocessor;
            }
        }        

		/// <summary>
		/// Adds the handler - appends specified handler to specified input tag in the tag's Attributes collection.
		/// </summary>
		/// <param name="input">Input tag (that can also be Span or Image).</param>
		/// <param name="eventName">Name of the event, as it specified in markup(for example, onclick).</param>
		/// <param name="clientScript">The client script to handle the event.</param>
		public static void AddHandler(IAttributeCollection input, string eventName, string clientScript)
		{
			// Overwrites any handler already stored under the same event name.
			input.Attributes[eventName] = clientScript;
		}

		/// <summary>
		/// Adds attributes to input, that disables it in the client's side.
		/// </summary>
		/// <param name="input">The input (that can also be Span or Image).</param>
        public static void Disables( IAttributeCollection input)
		{
            // The opposite attribute is removed first, so only one of the two remains.
            input.Attributes.Remove(Config<HtmlConstants>.Current.Enabled);
            input.Attributes[Config<HtmlConstants>.Current.Disabled] = Config<HtmlConstants>.Current.Disabled;
		}

		/// <summary>
		/// Adds attributes to input, that enables it in the client's side.
		/// </summary>
		/// <param name="input">The input (that can also be Span or Image).</param>
		public static void Enables( IAttributeCollection input)
		{
            input.Attributes.Remove(Config<HtmlConstants>.Current.Disabled);
            input.Attributes[Config<HtmlConstants>.Current.Enabled] = Config<HtmlConstants>.Current.Enabled;
		}

		#region Input Controls Managment
		public static void InitializeControl(IBusinessObject item, IRichInput input, IObjectFormatter formatProvider)
		{
			// Business objects are passed to the input as they are, and other values are formatted
			// first. Any failure is logged and rethrown as CustomException.
			object value = item.GetProperty(input.Template.PropertyName);

			try
			{
			    if (!(value is IBusinessObject))
				    value = formatProvider.FormatObject(value);
				
                input.PropertyValue = value;
			}
			catch (Exception exception)
			{
				Logger.LogException(exception, "Error while filling object properties");
				throw new CustomException("Error while filling object properties", exception);
			}
		}

		public static void InitializeControl(IBusinessObject item, IRichInput input)
		{
			InitializeControl(item, input, IoC.Resolve<IObjectFormatter>());
		}

        public static void ReadControlData(IBusinessObject item, IRichInput input, IObjectFormatter formatProvider)
        {
            var propertyMetaInfo = item.PropertyMapping[input.Template.PropertyName];            
            // Preprocessing runs before parsing. For example, "  12 " is trimmed to "12" and then
            // parsed to the property type, while "   " on a plain property becomes "" and then
            // null.
            object value = ValuePreprocessor.ProcessValue(input.PropertyValue, item, propertyMetaInfo);

            string strValue = value as string;
            if (!String.IsNullOrEmpty(strValue))
            {                
                value = formatProvider.ParseObject(strValue, propertyMetaInfo.PropertyType);
            }
            else if (String.Empty.Equals(strValue))
            {
                value = null;
            }

            try
            {
                item.SetProperty(input.Template.PropertyName, value);
            }
            catch (ArgumentException argumentException)
            {
                Logger.LogException(argumentException);
            }
        }

		public static void ReadControlData(IBusinessObject item, IRichInput input)
		{
			ReadControlData(item, input, IoC.Resolve<IObjectFormatter>());
		}
		#endregion
	}
}
