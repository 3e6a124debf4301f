/*
 * Provides a dropdown of attribute values that filters products, optionally chained to a parent
 * dropdown. Without a parent it lists the values of Attribute. With a parent it stays disabled and
 * unbound until the parent has a selected AttributeValue, then binds the values the service
 * derives from Attribute and that parent value. The selected value becomes a product criterion
 * through AttributeValueService.
 */
using System.Web.UI.WebControls;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Attributes;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using ctrlInterface=norteNia.Controls.Interface;
using Core.Web.Constants;

namespace Core.Web.Objects.Controls.ProductFilters
{
    public class AttributeValuesFilter : FilterDropDownList
    {
        public norteNia.Controls.Inputs.DropDownList ParentList { get; set; }
        public Attribute Attribute { get; set; }

        public AttributeValue SelectedAttibuteValue
        {
            get
            {
                return PropertyValue as AttributeValue;
            }
            set
            {
                PropertyValue = value;
            }
        }
        /// <summary>
        /// With no parent this getter returns true, ignoring anything stored through the setter.
        /// With a parent it is true only when the parent's selection is an AttributeValue and
        /// Attribute is set. The setter still writes base.Enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (ParentList == null)
                {
                    return true;
                }

                AttributeValue selectedValue = ParentList.PropertyValue as AttributeValue;
                return (selectedValue != null && Attribute != null);
            }
            set
            {
                base.Enabled = value;
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            
            // The factory and text field are set after base.OnInit. DataBind also sets TextField
            // again before binding.
            Factory = Factory<AttributeValue>.Current;
            TextField = "Value";
        }

        public override ICriterion FilterExpression
        {
            get
            {
                // The current selection is passed as is, so a null selection is forwarded to the
                // service.
                return AttributeValueService.Instance.GetProductsByAttributeValueCriterion(this.SelectedAttibuteValue);
            }
        }

        public override void DataBind()
        {
            if (ParentList == null)
            {
                // Without a parent, the values are limited by AttributeID equal to this Attribute.
                // If Attribute is null, base.DataBind runs with whatever Condition is already set.
                if (Attribute != null)
                {
                    TextField = "Value";
                    Condition = Expression.Equal("AttributeID", Attribute.AttributeID);
                }
                base.DataBind();
 	            return;
            }

            DataBindWithParentList();
        }

        private void DataBindWithParentList()
        {
            AttributeValue parentValue = ParentList.PropertyValue as AttributeValue;
            // Binding happens only when both Attribute and the parent selection exist. Otherwise,
            // if the default item is enabled, the list is reduced to just that item; if not, the
            // existing items are left as they are.
            if (Attribute != null && parentValue != null)
            {
                TextField = "Value";
                Condition = AttributeValueService.Instance.GetAttributeValuesCriterion(Attribute, parentValue);
                base.DataBind();
            }
            else if (DefaultItemEnabled)
            {
                Items.Clear();
                Items.Add(new System.Web.UI.WebControls.ListItem(DefaultItemText, DefaultItemValue));
            }
        }
    }
}
