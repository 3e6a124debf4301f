<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.Settings.MetaDataSettings" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="settings" TagName="CommonMetaDataSettings" Src="~/Admin/Controls/Settings/CommonMetaDataSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="ProductMetaDataSettings" Src="~/Admin/Controls/Settings/ProductMetaDataSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="CategoryMetaDataSettings" Src="~/Admin/Controls/Settings/CategoryMetaDataSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="ContentPageMetaDataSettings" Src="~/Admin/Controls/Settings/ContentPageMetaDataSettings.ascx" %>
<asp:Content ID="SettingsContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="EditorUpdatePanel" runat="server">
        <ContentTemplate>
            <tabs:TabContainer ID="SettingsTabMenu" runat="server">
                <Items>
                    <tabs:TabItem ID="CommonMetaDataSettingsTab" runat="server">
                        <InnerContent><settings:CommonMetaDataSettings ID="CommonMetaDataSettings" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="ProductMetaDataSettingsTab" runat="server">
                        <InnerContent><settings:ProductMetaDataSettings ID="ProductMetaDataSettingsEditor" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="CategoryMetaDataSettingsTab" runat="server">
                        <InnerContent><settings:CategoryMetaDataSettings ID="CategoryMetaDataSettingsEditor" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="ContentPageMetaDataSettingsTab" runat="server">
                        <InnerContent><settings:ContentPageMetaDataSettings ID="ContentPageMetaDataSettingsEditor" runat="server" /></InnerContent>
                    </tabs:TabItem>
                </Items>
            </tabs:TabContainer>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
