/*
 * Declares the controls of a read-only admin view of a module and adds no logic, so all loading
 * and display come from BeanViewerControl.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;



using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Security;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    /// <summary>
    /// The fields are never assigned here and refer to controls of matching ID. The description is
    /// held in a WysiwygLabel and the enabled flag in a BooleanLabel.
    /// </summary>
    public class ModuleViewer : BeanViewerControl<Module>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleLabel;
        protected FieldView NameFieldView;
        protected Label NameLabel;
        protected FieldView ShortDescriptionFieldView;
        protected Label ShortDescriptionLabel;
        protected FieldView DescriptionFieldView;
        protected WysiwygLabel DescriptionLabel;
        protected BooleanLabel EnabledLabel;
    }
}
