/*
 * Status column over attributes. It gives the generic base a lookup by ID, and the
 * IsCustomerAttribute flag as the value it reads and writes.
 */
using Core.DBO.Entity.Attributes;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;


namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
    public class IsCustomerAttributeActionColumn : BooleanStatusColumn<Core.DBO.Entity.Attributes.Attribute>
    {
        protected override Core.DBO.Entity.Attributes.Attribute GetItemByID(int? id)
        {
            // The ID is nullable and is passed to the factory unchanged.
            return Factory<Core.DBO.Entity.Attributes.Attribute>.Current.GetByID(id);
        }

        protected override bool IsChecked(Core.DBO.Entity.Attributes.Attribute item)
        {
            return item.IsCustomerAttribute;
        }

        protected override void UpdateItemState(Core.DBO.Entity.Attributes.Attribute item, bool value)
        {
            // Sets the flag on the loaded object only; no save happens in this class.
            item.IsCustomerAttribute = value;
        }

        #region Overrides

        public override string ActionTemplate
        {
            get
            {
                return Config<Actions>.Current.ChangeIsPreviewStatusActionTemplate;
            }
        }

        public override string ActionPattern
        {
            get
            {
                return Config<Actions>.Current.ChangeIsPreviewStatusActionPattern;
            }
        }

        #endregion
    }
}
