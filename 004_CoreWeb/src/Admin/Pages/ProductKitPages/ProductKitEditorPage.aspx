<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.ProductKitPages.ProductKitEditorPage" ValidateRequest="false" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="ProductKitEditor" Src="~/Admin/Controls/Editor/ProductKitEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductCategoriesEditor" Src="~/Admin/Controls/Binding/Products/ProductCategoriesEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductKitRelatedCategories" Src="~/Admin/Controls/Binding/ProductKits/ProductKitRelatedCategories.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductKitItemsEditor" Src="~/Admin/Controls/Binding/ProductKits/ProductKitItemsEditor.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="ProductKitEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:ProductKitTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:ProductKitTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:ProductKitEditor ID="ProductKitEditor" runat="server" />
                            </InnerContent>
                        </tabs:ProductKitTabItem>
                        <tabs:ProductKitTabItem ID="RelatedCategoriesTab" runat="server">
                            <InnerContent>
                                <admin:ProductCategoriesEditor ID="RelatedCategories" runat="server" OnePerPage="false" />
                            </InnerContent>
                        </tabs:ProductKitTabItem>
                        <tabs:ProductKitTabItem ID="KitItemsCategoriesTab" runat="server">
                            <InnerContent>
                                <admin:ProductKitRelatedCategories ID="InnerCategories" runat="server" />
                            </InnerContent>
                        </tabs:ProductKitTabItem>
                        <tabs:ProductKitTabItem ID="ItemsTab" runat="server">
                            <InnerContent>
                                <admin:ProductKitItemsEditor ID="KitItems" runat="server" />
                            </InnerContent>
                        </tabs:ProductKitTabItem>
                    </Items>
                </tabs:ProductKitTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
