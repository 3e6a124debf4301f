<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.AttributeValues.CustomerAttributeValueViewer" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="<%= GetRegionCSSClass(AttributeValueLabel) %>">
    <core:FieldView ID="AttributeValueFieldView" runat="server" InputToDisplayID="AttributeValueLabel" />
    <core:Label ID="AttributeValueLabel" runat="server" Template-PropertyName="AttributeValue.Value" />
</div>
