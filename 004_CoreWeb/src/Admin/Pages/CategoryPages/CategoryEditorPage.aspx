<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.CategoryPages.CategoryEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="CategoryEditor" Src="~/Admin/Controls/Editor/CategoryEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="CategoryProductsEditor" Src="~/Admin/Controls/Binding/CategoryProductsEditor.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="CategoryEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:CategoryTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:CategoryTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:CategoryEditor ID="CategoryEditor" runat="server" />
                            </InnerContent>
                        </tabs:CategoryTabItem>
                        <tabs:CategoryTabItem ID="CategoryProductsTab" runat="server">
                            <InnerContent>
                                <admin:CategoryProductsEditor ID="CategoryProductsEditor" runat="server" />
                            </InnerContent>
                        </tabs:CategoryTabItem>
                    </Items>
                </tabs:CategoryTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
