<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.HelpArticlePages.HelpArticleEditorPage" ValidateRequest="false" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpArticleEditor" Src="~/Admin/Controls/Editor/HelpArticleEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpArticleModulesEditor" Src="~/Admin/Controls/Binding/HelpArticleModulesEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="HelpArticleEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:HelpArticleTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:HelpArticleTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:HelpArticleEditor ID="HelpArticleEditor" runat="server" />
                            </InnerContent>
                        </tabs:HelpArticleTabItem>
                        <tabs:HelpArticleTabItem ID="ModulesTab" runat="server" OnActivate="ModuleTabActivateHandler">
                            <InnerContent>
                                <admin:HelpArticleModulesEditor ID="HelpArticleModulesControl" runat="server" />
                            </InnerContent>
                        </tabs:HelpArticleTabItem>
                    </Items>
                </tabs:HelpArticleTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
