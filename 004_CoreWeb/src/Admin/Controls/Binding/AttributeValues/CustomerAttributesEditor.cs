/*
 * Customer-profile version of the attribute editor. It supplies the control path and ID prefix for
 * each customer attribute value control, both read from web configuration constants. It takes the
 * attribute filter from AttributeService, so the base class builds and saves one value control per
 * matching customer attribute.
 */
using Core.DBO.Entity.Customers;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Service.Attributes;
using norteNia.Core.Config.Constants;
using Core.Web.Admin.Controls.Binding.AttributeValues;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
{
    public class CustomerAttributesEditor : EntityAttributesEditor<CustomerProfile, CustomerAttributeValue>
    {
        #region Protected Methods

        protected override string AttributeValueControlPath
        {
            get { return Config<Web.Constants.Constants>.Current.CustomerAttributeValueEditorControlPath; }
        }

        protected override string AttributeValueControlIdPrefix
        {
            get { return Config<Web.Constants.Constants>.Current.CustomerAttributeValueEditorPrefix; }
        }

        protected override ICriterion GetAttributesCriterion()
        {
            return AttributeService.Instance.GetCustomerAttributesCriterion();
        }

        #endregion
    }
}
