<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AutoCompletionKeywordPages.AutoCompletionKeywordListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="admin" TagName="AutoCompletionKeywordListing" Src="~/Admin/Controls/Listing/AutoCompletionKeywordListing.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AutoCompletionKeywordListingUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
            <admin:AutoCompletionKeywordListing ID="AutoCompletionKeywordListing" runat="server" />
            <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
