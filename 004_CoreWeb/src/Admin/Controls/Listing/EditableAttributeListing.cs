/*
 * Listing of the attribute entity, aliased so it does not clash with System.Attribute, that adds
 * only a search filter box.
 */
using System;
using norteNia.Controls;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Attributes;
using Core.Web.Objects.Controls;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Web.Admin.Controls.Listing
{
    public class EditableAttributeListing : CoreListingControl<Attribute>
    {
        protected FilterTextBox SearchBox;   
    }
}
