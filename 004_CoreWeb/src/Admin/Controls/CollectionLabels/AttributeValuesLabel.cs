/*
 * Label that lists the values of the attribute currently held in entity storage. The constructor
 * registers a listener that rebuilds Condition before data is retrieved: AttributeID equal to the
 * current attribute's id, ANDed onto DefaultCondition when one exists.
 */
namespace Core.Web.Admin.Controls.CollectionLabels {
    using Core.DBO.Config.Attributes;
    using Core.DBO.Entity.Attributes;
    using Core.Web.Constants.UI;
    using Core.Web.Objects.Controls;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.Queries.Expressions;
    using System;
    using Attribute = Core.DBO.Entity.Attributes.Attribute;

    public class AttributeValuesLabel : CollectionLabel<AttributeValue> {
        public AttributeValuesLabel() {
            AddDataRetrievingListener(DataRetrievingHandler);
        }

        /// <summary>
        /// Condition is replaced, not accumulated, so repeated retrievals do not stack filters.
        /// With no current attribute the compared id is null.
        /// </summary>
        protected void DataRetrievingHandler(object sender, EventArgs e) {
            ICriterion col = Expression.Equal("AttributeID", CurrentAttributeID);
            if (DefaultCondition != null) {
                Condition = DefaultCondition.And(col);
            }
            else {
                Condition = col;
            }
        }

        /// <summary>
        /// Null when storage holds no Attribute bean or the bean has no current item.
        /// </summary>
        public int? CurrentAttributeID {
            get {
                if (Global.EntityStorage.GetBean<Attribute>() != null) {
                    Attribute attribute = Global.EntityStorage.GetBean<Attribute>().CurrentItem;
                    if (attribute != null) {
                        return attribute.AttributeID;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Public entry point that lets other controls trigger RetrieveData.
        /// </summary>
        public void ForceDataBind() {
            RetrieveData();
        }
    }
}
