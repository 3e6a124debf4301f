<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.CurrencyPages.CurrencyEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="CurrencyEditor" Src="~/Admin/Controls/Editor/CurrencyEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="CurrencyRatesEditor" Src="~/Admin/Controls/Binding/Currencies/CurrencyRatesEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="CurrencyEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:CurrencyTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:CurrencyTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:CurrencyEditor ID="CurrencyEditor" runat="server" />
                            </InnerContent>
                        </tabs:CurrencyTabItem>
                        <tabs:CurrencyTabItem ID="SourceCurrencyTab" runat="server">
                            <InnerContent>
                                <admin:CurrencyRatesEditor ID="SourceCurrencyRates" runat="server" />
                            </InnerContent>
                        </tabs:CurrencyTabItem>
                        <tabs:CurrencyTabItem ID="DestinationCurrencyTab" runat="server">
                            <InnerContent>
                                <admin:CurrencyRatesEditor ID="DestinationCurrencyRates" runat="server" />
                            </InnerContent>
                        </tabs:CurrencyTabItem>
                    </Items>
                </tabs:CurrencyTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
