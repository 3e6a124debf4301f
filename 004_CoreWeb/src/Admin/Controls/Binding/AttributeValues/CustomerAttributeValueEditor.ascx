<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.AttributeValues.CustomerAttributeValueEditor" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="<%= GetRegionCSSClass(AttributeValue) %>">
    <core:FieldView ID="AttributeValueFieldView" runat="server" InputToDisplayID="AttributeValue" />
    <core:AttributeValuesFilterList ID="AttributeValue" runat="server" ExtendedTemplate-PropertyName="AttributeValue" />
</div>
