namespace Core.Web.Objects.Utility.JSHelpers
{
    public class JSObject
    {
        /// <summary>
        /// Starts true, so a new instance reads as empty until set false.
        /// </summary>
        private bool isEmpty = true;
        public bool IsEmpty { 
            get { return isEmpty; }
            set { isEmpty = value; }
        }

    }
}
