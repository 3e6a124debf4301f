<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AdvertisementSourcePages.AdvertisementSourceListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="AdvertisementSourceListing" Src="~/Admin/Controls/Listing/AdvertisementSourceListing.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AdvertisementSourceListingUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
            <admin:AdvertisementSourceListing ID="AdvertisementSourceListing" runat="server" />
            <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
