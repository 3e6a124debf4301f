<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.Settings.ProductSettings" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="settings" TagName="ProductSettings" Src="~/Admin/Controls/Settings/ProductSettings.ascx" %>
<asp:Content ID="SettingsContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="EditorUpdatePanel" runat="server">
        <ContentTemplate>
            <tabs:TabContainer ID="SettingsTabMenu" runat="server">
                <Items>
                    <tabs:TabItem ID="ProductSettingsTab" runat="server">
                        <InnerContent><settings:ProductSettings ID="ProductSettingsEditor" runat="server" /></InnerContent>
                    </tabs:TabItem>
                </Items>
            </tabs:TabContainer>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
