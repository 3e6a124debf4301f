<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Trees.OrderItemsTree" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SimpleLookup" Src="~/Admin/Controls/SimpleLookup.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="trees" Namespace="Core.Web.Admin.Controls.Trees" Assembly="Core.Web" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<admin:SimpleLookup ID="ProductsLookup" runat="server" InnerControlVirtualPath="~/Admin/Controls/Listing/ProductOrderItemsLookupListing.ascx" />
<trees:OrderItemsTreeView ID="Tree" runat="server" />
<admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
