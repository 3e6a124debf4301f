/*
 * Declares the controls of a read-only admin view of a town, showing its name, county and country,
 * with no logic of its own.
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
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Regions;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    /// <summary>
    /// Each FieldView is paired with a Label of the same stem, and every field refers to the
    /// control of matching ID.
    /// </summary>
    public class TownViewer : BeanViewerControl<Town>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView NameFieldView;
        protected Label NameLabel;
        protected FieldView CountyFieldView;
        protected Label CountyLabel;
        protected FieldView CountryFieldView;
        protected Label CountryLabel;

    }
}
