<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.MediaCategoryPages.MediaCategoryEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="MediaCategoryEditor" Src="~/Admin/Controls/Editor/MediaCategoryEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="MediaCategoryFilesEditor" Src="~/Admin/Controls/Binding/MediaFiles/MediaCategoryFilesEditor.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="MediaCategoryEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:MediaCategoryTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:MediaCategoryTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:MediaCategoryEditor ID="MediaCategoryEditor" runat="server" />
                            </InnerContent>
                        </tabs:MediaCategoryTabItem>
                        <tabs:MediaCategoryTabItem ID="MediaCategoryFilesTab" runat="server">
                            <InnerContent>
                                <admin:MediaCategoryFilesEditor ID="MediaCategoryFilesEditor" runat="server" />
                            </InnerContent>
                        </tabs:MediaCategoryTabItem>
                    </Items>
                </tabs:MediaCategoryTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
