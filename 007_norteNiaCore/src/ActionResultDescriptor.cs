/*
 * Carries the outcome of an action as a result value, a description text and a flag saying whether
 * that text should be HTML-encoded. IsSuccess compares Result with ActionResults.Success, and the
 * two-argument constructor leaves HtmlEncode false.
 */
namespace norteNia.Core
{
    public class ActionResultDescriptor
    {
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private ActionResults result;

        public ActionResults Result
        {
            get { return result; }
            set { result = value; }
        }

        private bool htmlEncode;

        public bool HtmlEncode
        {
            get { return htmlEncode; }
            set { htmlEncode = value; }
        }

        public bool IsSuccess
        {
            get { return ActionResults.Success.Equals(Result); }
        }

        public ActionResultDescriptor(ActionResults result, string description)
        {
            this.description = description;
            this.result = result;
        }

        public ActionResultDescriptor(ActionResults result, string description, bool htmlEncode)
        {
            this.description = description;
            this.result = result;
            this.htmlEncode = htmlEncode;
        }
    }
}
