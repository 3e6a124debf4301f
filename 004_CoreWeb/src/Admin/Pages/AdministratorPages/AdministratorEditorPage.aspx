<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AdministratorPages.AdministratorEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="AdministratorEditor" Src="~/Admin/Controls/Editor/AdministratorEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="AdministratorPermissionsEditor" Src="~/Admin/Controls/Binding/Administrator/AdministratorPermissionsEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AdministratorEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:AdministratorTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:AdministratorTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:AdministratorEditor ID="AdministratorEditor" runat="server" />
                            </InnerContent>
                        </tabs:AdministratorTabItem>
                        <tabs:AdministratorTabItem ID="PermissionsTab" runat="server" OnActivate="PermissionsTabActivateHandler">
                            <InnerContent>
                                <admin:AdministratorPermissionsEditor ID="AdministratorPermissionsEditor" runat="server" />
                            </InnerContent>
                        </tabs:AdministratorTabItem>
                    </Items>
                </tabs:AdministratorTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
