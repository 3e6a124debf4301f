<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.ProductPages.ProductEditorPage" ValidateRequest="false" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="ProductEditor" Src="~/Admin/Controls/Editor/ProductEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductAttibutesEditor" Src="~/Admin/Controls/Binding/Products/ProductAttibutesEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductCategoriesEditor" Src="~/Admin/Controls/Binding/Products/ProductCategoriesEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="RelatedProductsEditor" Src="~/Admin/Controls/Binding/Products/RelatedProductsEditor.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="ProductEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:ProductTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:ProductTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:ProductEditor ID="ProductEditor" runat="server" />
                            </InnerContent>
                        </tabs:ProductTabItem>
                        <tabs:ProductTabItem ID="RelatedAttributesTab" runat="server">
                            <InnerContent>
                                <admin:ProductAttibutesEditor ID="RelatedAttributes" runat="server" />
                            </InnerContent>
                        </tabs:ProductTabItem>
                        <tabs:ProductTabItem ID="RelatedCategoriesTab" runat="server">
                            <InnerContent>
                                <admin:ProductCategoriesEditor ID="ProductCategories" runat="server" />
                            </InnerContent>
                        </tabs:ProductTabItem>
                        <tabs:ProductTabItem ID="RelatedProductsTab" runat="server">
                            <InnerContent>
                                <admin:RelatedProductsEditor ID="RelatedProducts" runat="server" />
                            </InnerContent>
                        </tabs:ProductTabItem>
                    </Items>
                </tabs:ProductTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
