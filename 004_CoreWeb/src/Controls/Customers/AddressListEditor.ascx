<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.AddressListEditor" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="region" Namespace="Core.Web.Objects.Controls.Region" Assembly="Core.Web" %>
<div class="AddressEditor">
    <div class="<%= GetRegionCSSClass((System.Web.UI.IValidator)CountryField) %>">
        <core:FieldView ID="CountryFieldView" runat="server" InputToDisplayID="CountryField" />
        <region:CountryDropDownList ID="CountryField" runat="server" />
    </div>
    <div class="<%= GetRegionCSSClass((System.Web.UI.IValidator)CountyField) %>">
        <core:FieldView ID="CountyFieldView" runat="server" InputToDisplayID="CountyField" />
        <region:CountyDropDownList ID="CountyField" runat="server" />
    </div>
    <div class="<%= GetRegionCSSClass((System.Web.UI.IValidator)TownField) %>">
        <core:FieldView ID="TownFieldView" runat="server" InputToDisplayID="TownField" />
        <region:TownDropDownList ID="TownField" runat="server" />
    </div>
</div>
