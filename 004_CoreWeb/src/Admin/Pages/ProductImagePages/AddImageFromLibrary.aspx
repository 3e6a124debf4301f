<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.ProductImagePages.AddImageFromLibrary" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="ntabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="admin" TagName="MediaLibraryExplorer" Src="~/Admin/Controls/MediaLibraryExplorer.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="AddImagesFromLibraryUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <ntabs:TabContainer ID="TabContainer" runat="server">
                    <Items>
                        <ntabs:TabItem ID="MediaLibraryTab" runat="server" Title="Media library">
                            <InnerContent>
                                <admin:MediaLibraryExplorer ID="MediaFiles" runat="server" />
                            </InnerContent>
                        </ntabs:TabItem>
                    </Items>
                </ntabs:TabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
