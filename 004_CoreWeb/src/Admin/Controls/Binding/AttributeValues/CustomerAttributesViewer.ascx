<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.AttributeValues.CustomerAttributesViewer" %>
<asp:PlaceHolder ID="AttributesArea" runat="server" />
