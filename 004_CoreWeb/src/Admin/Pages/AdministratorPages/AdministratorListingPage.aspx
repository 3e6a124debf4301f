<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AdministratorPages.AdministratorListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="AdministratorListing" Src="~/Admin/Controls/Listing/AdministratorListing.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AdministratorListingUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
            <admin:AdministratorListing ID="AdministratorListing" runat="server" />
            <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
