<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Subscriptions.SubscriptionProductsViewer" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<cl:ProductsLabel ID="RelatableItems" runat="server" PropertyName="Title" />
