<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AutoCompletionKeywordPages.AutoCompletionKeywordEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="AutoCompletionKeywordEditor" Src="~/Admin/Controls/Editor/AutoCompletionKeywordEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="AutoCompletedCategoriesEditor" Src="~/Admin/Controls/Binding/AutoCompletionKeywords/AutoCompletedCategoriesEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="AutoCompletedContentPagesEditor" Src="~/Admin/Controls/Binding/AutoCompletionKeywords/AutoCompletedContentPagesEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="AutoCompletedProductsEditor" Src="~/Admin/Controls/Binding/AutoCompletionKeywords/AutoCompletedProductsEditor.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AutoCompletionKeywordEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:AutoCompletionKeywordTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:AutoCompletionKeywordTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:AutoCompletionKeywordEditor ID="AutoCompletionKeywordEditor" runat="server" />
                            </InnerContent>
                        </tabs:AutoCompletionKeywordTabItem>
                        <tabs:AutoCompletionKeywordTabItem ID="CategoriesTab" runat="server">
                            <InnerContent>
                                <admin:AutoCompletedCategoriesEditor ID="AutoCompletedCategories" runat="server" />
                            </InnerContent>
                        </tabs:AutoCompletionKeywordTabItem>
                        <tabs:AutoCompletionKeywordTabItem ID="ContentPagesTab" runat="server">
                            <InnerContent>
                                <admin:AutoCompletedContentPagesEditor ID="AutoCompletedContentPages" runat="server" />
                            </InnerContent>
                        </tabs:AutoCompletionKeywordTabItem>
                        <tabs:AutoCompletionKeywordTabItem ID="ProductsTab" runat="server">
                            <InnerContent>
                                <admin:AutoCompletedProductsEditor ID="AutoCompletedProducts" runat="server" />
                            </InnerContent>
                        </tabs:AutoCompletionKeywordTabItem>
                    </Items>
                </tabs:AutoCompletionKeywordTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
