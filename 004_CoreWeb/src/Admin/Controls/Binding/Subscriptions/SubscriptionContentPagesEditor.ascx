<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Subscriptions.SubscriptionContentPagesEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="ContentPageTree" Src="~/Admin/Controls/Trees/ContentPageTree.ascx" %>
<div class="binding-editor">
    <admin:ContentPageTree ID="RelatableItems" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
