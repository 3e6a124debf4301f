<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.CustomerPages.CustomerListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="CustomerListing" Src="~/Admin/Controls/Listing/CustomerListing.ascx" %>
<%@ Register TagPrefix="admin" TagName="CustomerListingWithoutLogin" Src="~/Admin/Controls/Listing/CustomerListingWithoutLogin.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="CustomerListingUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
            <admin:CustomerListing ID="CustomerListing" runat="server" />
            <admin:CustomerListingWithoutLogin ID="CustomerListingWithoutLogin" runat="server" />
            <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
