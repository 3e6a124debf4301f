<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.OrderPages.OrderListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="OrderListing" Src="~/Admin/Controls/Listing/OrderListing.ascx" %>
<%@ Register TagPrefix="admin" TagName="SimpleLookup" Src="~/Admin/Controls/SimpleLookup.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="OrderListingUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:SimpleLookup ID="CustomersLookup" runat="server" InnerControlVirtualPath="~/Admin/Controls/Listing/CustomerLookupListing.ascx" />
            <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
            <admin:OrderListing ID="OrderListing" runat="server" />
            <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
