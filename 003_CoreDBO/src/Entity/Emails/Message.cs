/*
 * Represents one queued outgoing email stored in the message_queue table. It holds the sender,
 * recipient, copy and blind-copy names and addresses, the subject, plain and HTML bodies, a sent
 * flag, an attempt count, a file name and a project flag. Each property is a plain getter and
 * setter over a field, and the Column attributes tell the data layer which ones to map. The
 * Factory property points that layer at MessagesService.Instance. The table is marked as not
 * debuggable, and unlike the other entities here this class does not override IsDebugObject.
 */
using System;
using norteNia.DAL;
using norteNia.Validation;
using norteNia.Validation.Attributes;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Service.Emails;

namespace Core.DBO.Entity.Emails
{
    [Table("message_queue", IsDebugable = false)]
    public class Message : DBBusinessObject<Message> {
        /// <summary>
        /// Each constant matches a property name exactly, underscores included, so it can be passed
        /// wherever a property name string is expected.
        /// </summary>
        public const string PId = "Id";
        public const string PSent = "Sent";
        public const string PFrom_name = "From_name";
        public const string PFrom_email = "From_email";
        public const string PTo_name = "To_name";
        public const string PTo_email = "To_email";
        public const string PCc_name = "Cc_name";
        public const string PCc_email = "Cc_email";
        public const string PBcc_name = "Bcc_name";
        public const string PBcc_email = "Bcc_email";
        public const string PSubject = "Subject";
        public const string PPlain_body = "Plain_body";
        public const string PHtml_body = "Html_body";
        public const string PAttempts = "Attempts";
        public const string PFile_name = "File_name";
        public const string PProject_flag = "Project_flag";

        #region Fields

        private Int32? id = null;
        private Boolean sent = false;
        /// <summary>
        /// String fields start as String.Empty rather than null, so a new message already holds a
        /// value, even an empty one, for every text column.
        /// </summary>
        private String from_name = String.Empty;
        private String from_email = String.Empty;
        private String to_name = String.Empty;
        private String to_email = String.Empty;
        private String cc_name = String.Empty;
        private String cc_email = String.Empty;
        private String bcc_name = String.Empty;
        private String bcc_email = String.Empty;
        private String subject = String.Empty;
        private String plain_body = String.Empty;
        private String html_body = String.Empty;
        /// <summary>
        /// Attempts starts at 0 even though its type is nullable, so a newly created message
        /// reports zero tries rather than null.
        /// </summary>
        private Int32? attempts = 0;
        private String file_name = String.Empty;
        private String project_flag = String.Empty;

        #endregion
              
        #region Cosntructors

        public Message()
        {
        }

        #endregion
        #region Properties
        /// <summary>
        /// Id is nullable and stays null on a new instance until a key is assigned, which is why
        /// the primary key is typed Int32? rather than Int32.
        /// </summary>
        [Column]
        [PrimaryKey]
        [RequiredValidator]
        [DisplayName("id")]
        public Int32? Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Sent is a non-nullable Boolean that defaults to false, so a new message enters the queue
        /// as unsent.
        /// </summary>
        [Column]
        [RequiredValidator]
        [DisplayName("sent")]
        public Boolean Sent
        {
            get { return this.sent; }
            set { this.sent = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("from_name")]
        public String From_name
        {
            get { return this.from_name; }
            set { this.from_name = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("from_email")]
        public String From_email
        {
            get { return this.from_email; }
            set { this.from_email = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("to_name")]
        public String To_name
        {
            get { return this.to_name; }
            set { this.to_name = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("to_email")]
        public String To_email
        {
            get { return this.to_email; }
            set { this.to_email = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("cc_name")]
        public String Cc_name
        {
            get { return this.cc_name; }
            set { this.cc_name = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("cc_email")]
        public String Cc_email
        {
            get { return this.cc_email; }
            set { this.cc_email = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("bcc_name")]
        public String Bcc_name
        {
            get { return this.bcc_name; }
            set { this.bcc_name = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("bcc_email")]
        public String Bcc_email
        {
            get { return this.bcc_email; }
            set { this.bcc_email = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("subject")]
        public String Subject
        {
            get { return this.subject; }
            set { this.subject = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("plain_body")]
        public String Plain_body
        {
            get { return this.plain_body; }
            set { this.plain_body = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("html_body")]
        public String Html_body
        {
            get { return this.html_body; }
            set { this.html_body = value; }
        }

        [Column]
        [RequiredValidator]
        [DisplayName("attempts")]
        public Int32? Attempts
        {
            get { return this.attempts; }
            set { this.attempts = value; }
        }

        /// <summary>
        /// File_name and Project_flag are the only properties here without RequiredValidator, so
        /// validation lets them stay empty when a message is queued.
        /// </summary>
        [Column]
        [DisplayName("file_name")]
        public String File_name
        {
            get { return this.file_name; }
            set { this.file_name = value; }
        }

        [Column]
        [DisplayName("project_flag")]
        public String Project_flag
        {
            get { return this.project_flag; }
            set { this.project_flag = value; }
        }
        /// <summary>
        /// Returns the shared MessagesService instance, so loading and saving of Message objects go
        /// through that one factory.
        /// </summary>
        public override Factory<Message> Factory
        {
            get { return MessagesService.Instance; }
        }
        #endregion
    }
}
