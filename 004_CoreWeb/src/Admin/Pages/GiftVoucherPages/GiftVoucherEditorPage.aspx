<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.GiftVoucherPages.GiftVoucherEditorPage" ValidateRequest="false" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="GiftVoucherEditor" Src="~/Admin/Controls/Editor/GiftVoucherEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductCategoriesEditor" Src="~/Admin/Controls/Binding/Products/ProductCategoriesEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="GiftVoucherEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:GiftVoucherTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:GiftVoucherTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:GiftVoucherEditor ID="GiftVoucherEditor" runat="server" />
                            </InnerContent>
                        </tabs:GiftVoucherTabItem>
                        <tabs:GiftVoucherTabItem ID="RelatedCategoriesTab" runat="server">
                            <InnerContent>
                                <admin:ProductCategoriesEditor ID="RelatedCategories" runat="server" />
                            </InnerContent>
                        </tabs:GiftVoucherTabItem>
                    </Items>
                </tabs:GiftVoucherTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
