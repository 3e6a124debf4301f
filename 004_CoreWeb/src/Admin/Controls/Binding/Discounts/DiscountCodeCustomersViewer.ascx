<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Discounts.DiscountCodeCustomersViewer" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<cl:CustomersLabel ID="RelatableItems" runat="server" PropertyName="Account.Email" />
