<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AttributePages.AttributeViewerPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="admin" TagName="AttributeViewer" Src="~/Admin/Controls/Viewer/AttributeViewer.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AttributeViewerUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <admin:AttributeViewer ID="AttributeViewer" runat="server" />
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
