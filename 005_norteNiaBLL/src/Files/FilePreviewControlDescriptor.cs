/*
 * Serializable settings record pairing a type id with the path of a preview control and that
 * control's height. It holds only settable values, with no validation or behaviour.
 */
using System;
namespace norteNia.BLL.Files
{
	[Serializable]
    public class FilePreviewControlDescriptor
    {
        private int typeID;
        private string controlPath;
        private int controlHeight;
        
        public int TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }

        public string ControlPath
        {
            get { return controlPath; }
            set { controlPath = value; }
        }

        public int ControlHeight
        {
            get { return controlHeight; }
            set { controlHeight = value; }
        }

        public FilePreviewControlDescriptor()
        {
        }

        /// <summary>
        /// No checks are made: the path may be null and the height any integer, including zero or
        /// negative values.
        /// </summary>
        public FilePreviewControlDescriptor(int typeID, string controlPath, int controlHeight)
        {
            this.typeID = typeID;
            this.controlPath = controlPath;
            this.controlHeight = controlHeight;
        }
    }
}
