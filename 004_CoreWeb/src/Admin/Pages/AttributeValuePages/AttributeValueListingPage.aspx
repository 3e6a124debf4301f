<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AttributeValuePages.AttributeValueListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="admin" TagName="AttributeValueListing" Src="~/Admin/Controls/Listing/AttributeValueListing.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AttributeValueListingUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
            <admin:AttributeValueListing ID="AttributeValueListing" runat="server" />
            <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
            <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
