<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Subscriptions.SubscriptionContentPagesViewer" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<cl:ContentPagesLabel ID="RelatableItems" runat="server" PropertyName="Header" />
