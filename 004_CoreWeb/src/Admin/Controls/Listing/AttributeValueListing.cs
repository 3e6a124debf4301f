/*
 * Lists the values of the attribute currently held in the entity storage. Each data retrieval
 * filters the grid by that attribute's ID, and callers can force a reload.
 */
using System;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Attributes;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Web.Admin.Controls.Listing
{
    public class AttributeValueListing : CoreListingControl<AttributeValue>, IStatelessControl
    {
        protected FilterTextBox SearchBox;

        protected void DataRetrievingHandler(object sender,
                                             EventArgs e)
        {
            Grid.DefaultCondition = Expression.Equal("AttributeID", CurrentAttributeID);
        }

        public int? CurrentAttributeID
        {
            get
            {
                // Stays null when the storage has no attribute entry or that entry has no current
                // item; the filter is then built with a null ID.
                int? currentAttributeID = null;

                if (Global.EntityStorage.GetBean<Attribute>() != null)
                {
                    Attribute currentAttribute = Global.EntityStorage.GetBean<Attribute>().CurrentItem;

                    if (currentAttribute != null)
                    {
                        currentAttributeID = currentAttribute.AttributeID;
                    }
                }

                return currentAttributeID;
            }
        }

        /// <summary>
        /// Reloads the grid on demand through the base RetrieveData.
        /// </summary>
        public void ForceDataBind()
        {
            RetrieveData();
        }
    }
}
