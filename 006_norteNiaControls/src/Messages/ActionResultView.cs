using System;

using norteNia.Core;
using norteNia.Controls.Renderers;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Constants;

namespace norteNia.Controls.Messages
{
	/// <summary>
	/// Summary description for ActionResultView.
	/// </summary>
	public class ActionResultView : BaseControl, IActionResultView
	{
        /// <summary>
        /// Css class for normal messages.
        /// </summary>
        private string successCssClass = Config<CssConstants>.Current.SuccessResultClass;
        /// <summary>
        /// Css class for error messages.
        /// </summary>
        private string errorCssClass = Config<CssConstants>.Current.ErrorResultClass;
        /// <summary>
        /// Gets or sets css class for normal messages
        /// </summary>
        public string SuccessCssClass
        {
            get { return successCssClass; }
            set { successCssClass = value; }
        }
        /// <summary>
        /// Gets or sets css class for error messages.
        /// </summary>
        public string ErrorCssClass
        {
            get { return errorCssClass; }
            set { errorCssClass = value; }
        }

        /// <summary>
        /// Action result source object.
        /// </summary>
        private IActionResultSource actionResultSource;
        /// <summary>
        /// Default renderer for this view.
        /// </summary>
        private readonly IActionResultRenderer defaultRenderer = new ActionResultDivRenderer();
        /// <summary>
        /// Gets or sets action result source object.
        /// </summary>
        public IActionResultSource ActionResultSource
        {
            get { return actionResultSource; }
            set { actionResultSource = value; }
        }
        /// <summary>
        /// Clear action result if control will be rendered
        /// </summary>
        private bool clearActionResultAfterRender = true;
        /// <summary>
        /// Gets or sets clearActionResultAfterRender property
        /// </summary>
        public bool ClearActionResultAfterRender
        {
            get { return clearActionResultAfterRender; }
            set { clearActionResultAfterRender = value; }
        }
        /// <summary>
        /// Gets or sets IControlRenderer setter - it is restricted to an IActionResult herein. 	
        /// </summary>
        public override norteNia.Controls.Renderers.IControlRenderer Renderer
        {
            set
            {
                // Only action-result renderers are accepted, because the renderer reads this
                // view's CSS classes and its result source through ResultView.
                IActionResultRenderer renderer = value as IActionResultRenderer;
                if (renderer == null)
                {
                    throw new ArgumentException("Renderer for ActionResultView should extend IActionResultRenderer.");
                }
                // The back-reference is set before the base stores the renderer, so the renderer
                // never renders without a view.
                renderer.ResultView = this;
                base.Renderer = value;
            }
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // An explicitly assigned source takes precedence. Otherwise the parent is used, but
            // only when it implements IActionResultSource.
            if( (ActionResultSource == null) && (Parent is IActionResultSource) )
            {
                ActionResultSource = Parent as IActionResultSource;
            }
        }
        /// <summary>
        /// Clears action result from parent view if it is necessary.
        /// </summary>
        protected override void OnUnload(EventArgs e)
        {
            // The result is cleared at unload, which runs after render, so a message is shown for
            // one request only. A hidden view leaves the message in place so that a later visible
            // render can still show it.
            if (Visible && actionResultSource != null && clearActionResultAfterRender)
            {
                actionResultSource.ActionResult = null;
            }
        }

        /// <summary>
        /// Gets default renderer from a list of renderers.
        /// </summary>
        public override IControlRenderer DefaultRenderer
        {
            get
            {
                return defaultRenderer;
            }
        }
    }
}
