<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AdvertisementSourcePages.AdvertisementSourceEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="AdvertisementSourceEditor" Src="~/Admin/Controls/Editor/AdvertisementSourceEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AdvertisementSourceEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:AdvertisementSourceTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:AdvertisementSourceTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:AdvertisementSourceEditor ID="AdvertisementSourceEditor" runat="server" />
                            </InnerContent>
                        </tabs:AdvertisementSourceTabItem>
                    </Items>
                </tabs:AdvertisementSourceTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
