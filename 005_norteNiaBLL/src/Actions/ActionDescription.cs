namespace norteNia.BLL.Actions
{
    /// <summary>
    /// Title, tooltips, images and confirmation message of an action.
    /// </summary>
    public class ActionDescription : IActionDescription
    {
        public string Title { get; set; }
        public string EnabledTooltip { get; set; }
        public string DisabledTooltip { get; set; }
        public ActionImage EnabledImage { get; set; }
        public ActionImage DisabledImage { get; set; }

        /// <summary>
        /// Question asked before the action runs; none when empty.
        /// </summary>
        public string ConfirmationMessage { get; set; }

        public ActionDescription()
        {
        }

        public ActionDescription(string title)
        {
            Title = title;
        }

        /// <summary>
        /// The tooltip serves both states.
        /// </summary>
        public ActionDescription(string title, string tooltip)
            : this(title)
        {
            EnabledTooltip = tooltip;
            DisabledTooltip = tooltip;
        }

        /// <summary>
        /// The tooltip and the image serve both states.
        /// </summary>
        public ActionDescription(string title, string tooltip, ActionImage image)
            : this(title, tooltip)
        {
            EnabledImage = image;
            DisabledImage = image;
        }
    }
}
