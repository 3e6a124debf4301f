<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AddressPages.AddressEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="DeliveryAddressEditor" Src="~/Admin/Controls/Editor/DeliveryAddressEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AddressEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:AddressTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:AddressTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:DeliveryAddressEditor ID="AddressEditor" runat="server" />
                            </InnerContent>
                        </tabs:AddressTabItem>
                    </Items>
                </tabs:AddressTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
