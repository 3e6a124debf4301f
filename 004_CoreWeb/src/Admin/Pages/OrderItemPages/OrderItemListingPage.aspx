<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.OrderItemPages.OrderItemListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="OrderItemListing" Src="~/Admin/Controls/Listing/OrderItemListing.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="OrderItemListingUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="details-page">
                <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
                <admin:OrderItemListing ID="OrderItemListing" runat="server" />
                <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
