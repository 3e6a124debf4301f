<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.SubscriptionPages.SubscriptionEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="SubscriptionEditor" Src="~/Admin/Controls/Editor/SubscriptionEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="SubscriptionCategoriesEditor" Src="~/Admin/Controls/Binding/Subscriptions/SubscriptionCategoriesEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="SubscriptionContentPagesEditor" Src="~/Admin/Controls/Binding/Subscriptions/SubscriptionContentPagesEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="SubscriptionProductsEditor" Src="~/Admin/Controls/Binding/Subscriptions/SubscriptionProductsEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="SubscriptionCustomers" Src="~/Admin/Controls/Listing/SubscriptionCustomers.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="SubscriptionEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:SubscriptionTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:SubscriptionTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:SubscriptionEditor ID="SubscriptionEditor" runat="server" />
                            </InnerContent>
                        </tabs:SubscriptionTabItem>
                        <tabs:SubscriptionTabItem ID="CategoriesTab" runat="server">
                            <InnerContent>
                                <admin:SubscriptionCategoriesEditor ID="SubscriptionCategories" runat="server" />
                            </InnerContent>
                        </tabs:SubscriptionTabItem>
                        <tabs:SubscriptionTabItem ID="ContentPagesTab" runat="server">
                            <InnerContent>
                                <admin:SubscriptionContentPagesEditor ID="SubscriptionContentPages" runat="server" />
                            </InnerContent>
                        </tabs:SubscriptionTabItem>
                        <tabs:SubscriptionTabItem ID="ProductsTab" runat="server">
                            <InnerContent>
                                <admin:SubscriptionProductsEditor ID="SubscriptionProducts" runat="server" />
                            </InnerContent>
                        </tabs:SubscriptionTabItem>
                        <tabs:SubscriptionTabItem ID="CustomersTab" runat="server">
                            <InnerContent>
                                <admin:SubscriptionCustomers ID="SubscriptionCustomers" runat="server" />
                            </InnerContent>
                        </tabs:SubscriptionTabItem>
                    </Items>
                </tabs:SubscriptionTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
