/*
 * Holds the settings for a Flash-based upload button and its file picker: where uploads are
 * posted, file limits and type filters, the button's look, cursor and action, and a debug switch.
 * Nearly every property wraps a field with a default; the only logic is DisabledButtonStyles
 * falling back to ButtonStyles. The two enums hold the allowed cursor and button-action choices.
 */
namespace norteNia.Integration.SwfUpload.Model
{
    /// <summary>
    /// Both enums set their numbers explicitly, so reordering or inserting members doesn't change
    /// the value any existing member carries.
    /// </summary>
    public enum SwfUploadCursorTypes
    {
        Arrow = -1,
        Hand = -2
    }

    public enum SwfUploadButtonActions
    {
        SelectFile = -100,
        SelectFiles = -110,
        StartUpload = -120
    }

    public class SwfUploadOptions
    {
        /// <summary>
        /// Defaults for AllowedExtensions and FileTypesDescription, so an instance left
        /// unconfigured uses a mask that matches any file name.
        /// </summary>
        public const string AllFilesMask = "*.*;";
        public const string AllFiles = "All files";
        
        #region Fields

        private string uploadUrl;
        private string flashUrl;
        private int maxFileSize = 1024;
        private int maxFileCount = 0;
        private string allowedExtensions = AllFilesMask;
        private string fileTypesDescription = AllFiles;

        private string buttonImageUrl;
        private string buttonTextTemplate;
        private int buttonWidth;
        private int buttonHeight;
        private int buttonLeftPadding;
        private int buttonTopPadding;
        private string buttonStyles;
        private string disabledButtonStyles;
        /// <summary>
        /// Unless changed, the button shows the Hand cursor and performs SelectFile.
        /// </summary>
        private SwfUploadCursorTypes cursor = SwfUploadCursorTypes.Hand;
        private SwfUploadButtonActions buttonAction = SwfUploadButtonActions.SelectFile;

        private bool debug;

        #endregion

        #region Properties

        public string UploadUrl
        {
            get { return uploadUrl; }
            set { uploadUrl = value; }
        }

        public string FlashUrl
        {
            get { return flashUrl; }
            set { flashUrl = value; }
        }

        public int MaxFileSize
        {
            get { return maxFileSize; }
            set { maxFileSize = value; }
        }

        public int MaxFileCount
        {
            get { return maxFileCount; }
            set { maxFileCount = value; }
        }

        public string AllowedExtensions
        {
            get { return allowedExtensions; }
            set { allowedExtensions = value; }
        }

        public string FileTypesDescription
        {
            get { return fileTypesDescription; }
            set { fileTypesDescription = value; }
        }

        public string ButtonImageUrl
        {
            get { return buttonImageUrl; }
            set { buttonImageUrl = value; }
        }

        public string ButtonTextTemplate
        {
            get { return buttonTextTemplate; }
            set { buttonTextTemplate = value; }
        }

        public int ButtonWidth
        {
            get { return buttonWidth; }
            set { buttonWidth = value; }
        }

        public int ButtonHeight
        {
            get { return buttonHeight; }
            set { buttonHeight = value; }
        }

        public int ButtonLeftPadding
        {
            get { return buttonLeftPadding; }
            set { buttonLeftPadding = value; }
        }

        public int ButtonTopPadding
        {
            get { return buttonTopPadding; }
            set { buttonTopPadding = value; }
        }

        public string ButtonStyles
        {
            get { return buttonStyles; }
            set { buttonStyles = value; }
        }

        public string DisabledButtonStyles
        {
            get
            {
                // An empty or null value is replaced by ButtonStyles on first read and that copy
                // is stored, so it stops following ButtonStyles: with ButtonStyles "a", reading
                // gives "a"; changing ButtonStyles to "b" afterwards still leaves "a". Setting
                // this property to null or empty turns the fallback back on.
                if (string.IsNullOrEmpty(disabledButtonStyles))
                {
                    disabledButtonStyles = ButtonStyles;
                }
                return disabledButtonStyles;
            }
            set { disabledButtonStyles = value; }
        }

        public SwfUploadCursorTypes Cursor
        {
            get { return cursor; }
            set { cursor = value; }
        }

        public SwfUploadButtonActions ButtonAction
        {
            get { return buttonAction; }
            set { buttonAction = value; }
        }

        public bool Debug
        {
            get { return debug; }
            set { debug = value; }
        }

        #endregion
    }
}
