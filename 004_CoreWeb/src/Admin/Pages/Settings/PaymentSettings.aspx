<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.Settings.PaymentSettings" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="settings" TagName="PayPalSettings" Src="~/Admin/Controls/Settings/PayPalSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="WorldPaySettings" Src="~/Admin/Controls/Settings/WorldPaySettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="GcheckoutSettings" Src="~/Admin/Controls/Settings/Payment/GcheckoutSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="ProtXSettings" Src="~/Admin/Controls/Settings/ProtXSettings.ascx" %>
<%@ Register TagPrefix="settings" TagName="ChronoPaySettings" Src="~/Admin/Controls/Settings/Payment/ChronoPaySettings.ascx" %>
<asp:Content ID="SettingsContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="EditorUpdatePanel" runat="server">
        <ContentTemplate>
            <tabs:TabContainer ID="SettingsTabMenu" runat="server">
                <Items>
                    <tabs:TabItem ID="PayPalTab" runat="server" Title="PayPal">
                        <InnerContent><settings:PayPalSettings ID="PayPal" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="WorldPayTab" runat="server" Title="WorldPay">
                        <InnerContent><settings:WorldPaySettings ID="WorldPay" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="GcheckoutTab" runat="server" Title="Google Checkout">
                        <InnerContent><settings:GcheckoutSettings ID="Gcheckout" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="ProtXTab" runat="server" Title="ProtX">
                        <InnerContent><settings:ProtXSettings ID="ProtX" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="ChronoPayTab" runat="server" Title="ChronoPay">
                        <InnerContent><settings:ChronoPaySettings ID="ChronoPay" runat="server" /></InnerContent>
                    </tabs:TabItem>
                </Items>
            </tabs:TabContainer>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
