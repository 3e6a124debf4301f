<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.ProfilePages.Profile" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="ProfileEditor" Src="~/Admin/Controls/Editor/ProfileEditor.ascx" %>
<asp:Content ID="ProfileContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="ProfileEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <h2><%= PageTitle %></h2>
            <tabs:AdministratorTabContainer ID="ProfileTabMenu" runat="server">
                <Items>
                    <tabs:AdministratorTabItem ID="Details" runat="server" Title="Details" ActiveForNewEntity="true">
                        <InnerContent>
                            <admin:ProfileEditor ID="ProfileEditorControl" runat="server" />
                        </InnerContent>
                    </tabs:AdministratorTabItem>
                </Items>
            </tabs:AdministratorTabContainer>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
