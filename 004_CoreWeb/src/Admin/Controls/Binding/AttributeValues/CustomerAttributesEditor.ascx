<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.AttributeValues.CustomerAttributesEditor" %>
<asp:PlaceHolder ID="AttributesArea" runat="server" />
