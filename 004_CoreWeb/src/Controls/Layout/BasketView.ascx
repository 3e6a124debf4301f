<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.BasketView" %>
<div class="BasketView"><asp:Literal ID="BasketContents" runat="server" /></div>
