<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Subscriptions.SubscriptionCategoriesViewer" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<cl:CategoriesLabel ID="RelatableItems" runat="server" PropertyName="Name" />
