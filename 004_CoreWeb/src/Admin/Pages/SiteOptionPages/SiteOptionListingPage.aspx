<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.SiteOptionPages.SiteOptionListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="SiteOptionListing" Src="~/Admin/Controls/Listing/SiteOptionListing.ascx" %>
<%@ Register TagPrefix="admin" TagName="SiteOptionHintsViewerControl" Src="~/Admin/Controls/SiteOptionHintsViewerControl.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="SiteOptionListingUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="details-page">
                <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
                <admin:SiteOptionListing ID="SiteOptionListing" runat="server" />
                <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
                <admin:SiteOptionHintsViewerControl ID="SiteOptionHints" runat="server" />
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
