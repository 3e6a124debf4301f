<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.Settings.UnitSettings" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="settings" TagName="UnitListing" Src="~/Admin/Controls/Settings/Listing/UnitListing.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<asp:Content ID="SettingsContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="EditorUpdatePanel" runat="server">
        <ContentTemplate>
            <tabs:TabContainer ID="SettingsTabMenu" runat="server">
                <Items>
                    <tabs:TabItem ID="WeightUnitsTab" runat="server">
                        <InnerContent><admin:HorizontalToolbar ID="WeightTopToolbar" runat="server" />
                            <settings:UnitListing ID="WeightUnits" runat="server" UnitType="Weight" />
                            <admin:HorizontalToolbar ID="WeightBottomToolbar" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="DimensionUnitsTab" runat="server">
                        <InnerContent><admin:HorizontalToolbar ID="DimensionTopToolbar" runat="server" />
                            <settings:UnitListing ID="DimensionUnits" runat="server" UnitType="Dimensions" />
                            <admin:HorizontalToolbar ID="DimensionBottomToolbar" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="VolumenUnitsTab" runat="server">
                        <InnerContent><admin:HorizontalToolbar ID="VolumeTopToolbar" runat="server" />
                            <settings:UnitListing ID="VolumeUnits" runat="server" UnitType="Volume" />
                            <admin:HorizontalToolbar ID="VolumeBottomToolbar" runat="server" /></InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="CurrenciesUnitsTab" runat="server">
                        <InnerContent><admin:HorizontalToolbar ID="CurrenciesTopToolbar" runat="server" />
                            <settings:UnitListing ID="Currencies" runat="server" UnitType="Currency" />
                            <admin:HorizontalToolbar ID="CurrenciesBottomToolbar" runat="server" /></InnerContent>
                    </tabs:TabItem>
                </Items>
            </tabs:TabContainer>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
