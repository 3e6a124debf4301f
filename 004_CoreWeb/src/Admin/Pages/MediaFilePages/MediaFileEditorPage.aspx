<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.MediaFilePages.MediaFileEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="MediaFileEditor" Src="~/Admin/Controls/Editor/MediaFileEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="MediaFileCategoriesEditor" Src="~/Admin/Controls/Binding/MediaFiles/MediaFileCategoriesEditor.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="MediaFileEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:MediaFileTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:MediaFileTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:MediaFileEditor ID="MediaFileEditor" runat="server" />
                            </InnerContent>
                        </tabs:MediaFileTabItem>
                        <tabs:MediaFileTabItem ID="MediaFileCategoriesTab" runat="server">
                            <InnerContent>
                                <admin:MediaFileCategoriesEditor ID="MediaFileCategories" runat="server" />
                            </InnerContent>
                        </tabs:MediaFileTabItem>
                    </Items>
                </tabs:MediaFileTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
