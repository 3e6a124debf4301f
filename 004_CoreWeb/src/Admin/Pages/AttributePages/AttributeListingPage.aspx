<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AttributePages.AttributeListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="admin" TagName="EditableAttributeListing" Src="~/Admin/Controls/Listing/EditableAttributeListing.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AttributeListingUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
            <admin:EditableAttributeListing ID="AttributeListing" runat="server" />
            <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
