<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.PermissionsPages.AccountPermissionsEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="PermissionAccountsEditor" Src="~/Admin/Controls/Binding/Permissions/PermissionAccountsEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="PermissionsEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:PermissionsTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:PermissionsTabItem ID="DetailsTab" runat="server">
                            <InnerContent>
                                <admin:PermissionAccountsEditor ID="PermissionAccountsEditor" runat="server" />
                            </InnerContent>
                        </tabs:PermissionsTabItem>
                    </Items>
                </tabs:PermissionsTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
