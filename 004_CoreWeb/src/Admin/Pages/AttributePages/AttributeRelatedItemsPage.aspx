<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.AttributePages.AttributeRelatedItemsPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="ntabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="admin" TagName="AttributeCategoriesEditor" Src="~/Admin/Controls/Binding/Attributes/AttributeCategoriesEditor.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="RelatedCategoriesUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <ntabs:TabContainer ID="TabContainer" runat="server">
                    <Items>
                        <ntabs:TabItem ID="CategoriesTab" runat="server">
                            <InnerContent>
                                <admin:AttributeCategoriesEditor ID="RelatedCategories" runat="server" />
                            </InnerContent>
                        </ntabs:TabItem>
                    </Items>
                </ntabs:TabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
