/*
 * Provides email letter captions: tab titles for details and recipients, new, view and edit
 * headings, and a field label table that the constructor fills and FieldStrings returns. The
 * ConfigProvider attribute names XmlConfigProvider and EmailLetterConfig.xml.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Emails
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Emails/EmailLetterConfig.xml")]
	public class EmailLetterConfig : norteNia.Core.Config.Constants.Config<EmailLetterConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string DetailsTabTitle = "Details";
		public string RecipientsTabTitle = "Recipients";
		public string NewEmail = "New Email";
		public string ViewEmail = "View Email";
		public string EditEmail = "Edit Email";


        public EmailLetterConfig()
		{
			fieldStrings.Add("Subject", "Subject");
			fieldStrings.Add("Text", "Text");
			fieldStrings.Add("Attachment", "Attachment");
			fieldStrings.Add("IsPlainText", "Plain Text");
			fieldStrings.Add("SenderName", "Sender Name");
			fieldStrings.Add("SenderEmail", "Sender Email");
			// The CC and BCC entries use their key text unchanged as the label.
			fieldStrings.Add("CCName", "CCName");
			fieldStrings.Add("CCEmail", "CCEmail");
			fieldStrings.Add("BCCName", "BCCName");
			fieldStrings.Add("BCCEmail", "BCCEmail");
			// Status is keyed by the EmailStatus.EmailStatusID path, not by EmailStatus alone.
			fieldStrings.Add("EmailStatus.EmailStatusID", "Status");
		}
	}
}
