<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.DiscountCodePages.DiscountCodeEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="DiscountCodeEditor" Src="~/Admin/Controls/Editor/DiscountCodeEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="DiscountCodeCategoriesEditor" Src="~/Admin/Controls/Binding/Discounts/DiscountCodeCategoriesEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="DiscountCodeProductsEditor" Src="~/Admin/Controls/Binding/Discounts/DiscountCodeProductsEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="DiscountCodeCustomersEditor" Src="~/Admin/Controls/Binding/Discounts/DiscountCodeCustomersEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="DiscountCodeEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:DiscountCodeTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:DiscountCodeTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:DiscountCodeEditor ID="DiscountCodeEditor" runat="server" />
                            </InnerContent>
                        </tabs:DiscountCodeTabItem>
                        <tabs:DiscountCodeTabItem ID="CategoriesTab" runat="server" OnActivate="CategoriesTabActivateHandler">
                            <InnerContent>
                                <admin:DiscountCodeCategoriesEditor ID="DiscountCodeCategories" runat="server" />
                            </InnerContent>
                        </tabs:DiscountCodeTabItem>
                        <tabs:DiscountCodeTabItem ID="ProductsTab" runat="server" OnActivate="ProductsTabActivateHandler">
                            <InnerContent>
                                <admin:DiscountCodeProductsEditor ID="DiscountCodeProducts" runat="server" />
                            </InnerContent>
                        </tabs:DiscountCodeTabItem>
                        <tabs:DiscountCodeTabItem ID="CustomersTab" runat="server" OnActivate="CustomersTabActivateHandler">
                            <InnerContent>
                                <admin:DiscountCodeCustomersEditor ID="DiscountCodeCustomers" runat="server" />
                            </InnerContent>
                        </tabs:DiscountCodeTabItem>
                    </Items>
                </tabs:DiscountCodeTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
