<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.Settings.CommonSettings" ValidateRequest="false" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="settings" TagName="SmtpSettings" Src="~/Admin/Controls/Settings/SmtpSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="EmailsSettings" Src="~/Admin/Controls/Settings/EmailsSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="DomainSettings" Src="~/Admin/Controls/Settings/DomainSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="AnalyticsSettings" Src="~/Admin/Controls/Settings/AnalyticsSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="ImagesSettings" Src="~/Admin/Controls/Settings/ImagesSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="PhonesSettings" Src="~/Admin/Controls/Settings/PhonesSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="GeneralSettings" Src="~/Admin/Controls/Settings/GeneralSettings.ascx" %>
<asp:Content ID="SettingsContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="EditorUpdatePanel" runat="server">
        <ContentTemplate>
            <tabs:TabContainer ID="SettingsTabMenu" runat="server">
                <Items>
                    <tabs:TabItem ID="SmtpSettingsTab" runat="server">
                        <InnerContent><settings:SmtpSettings ID="SmtpSettings" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="EmailsSettingsTab" runat="server">
                        <InnerContent><settings:EmailsSettings ID="EmailsSettingsEditor" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="DomainSettingsTab" runat="server">
                        <InnerContent><settings:DomainSettings ID="DomainSettingsEditor" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="AnalyticsSettingsTab" runat="server">
                        <InnerContent><settings:AnalyticsSettings ID="AnalyticsSettingsEditor" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="ImagesSettingsTab" runat="server">
                        <InnerContent><settings:ImagesSettings ID="ImagesSettingsEditor" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="PhonesSettingsTab" runat="server">
                        <InnerContent><settings:PhonesSettings ID="PhonesSettingsEditor" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="ModeSettingsTab" runat="server">
                        <InnerContent><settings:GeneralSettings ID="GeneralSettings" runat="server" /></InnerContent>
                    </tabs:TabItem>
                </Items>
            </tabs:TabContainer>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
