<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.Settings.StyleSettings" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="settings" TagName="StyleSettings" Src="~/Admin/Controls/Settings/StyleSettings.ascx" %>
<asp:Content ID="SettingsContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="EditorUpdatePanel" runat="server">
        <ContentTemplate>
            <tabs:TabContainer ID="SettingsTabMenu" runat="server">
                <Items>
                    <tabs:TabItem ID="StyleSettingsTab" runat="server">
                        <InnerContent><settings:StyleSettings ID="StyleSettingsControl" runat="server" /></InnerContent>
                    </tabs:TabItem>
                </Items>
            </tabs:TabContainer>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
