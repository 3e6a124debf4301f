<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.MediaFilePages.MediaFileListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="ntabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="admin" TagName="MediaFileTree" Src="~/Admin/Controls/Trees/MediaFileTree.ascx" %>
<%@ Register TagPrefix="admin" TagName="MediaFileListing" Src="~/Admin/Controls/Listing/MediaFileListing.ascx" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="MediaFileListingUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
            <admin:HorizontalToolbar ID="TopTreeToolbar" runat="server" />
            <ntabs:TabContainer ID="MediaFilesTabMenu" runat="server">
                <Items>
                    <ntabs:TabItem ID="TreeTab" runat="server">
                        <InnerContent>
                            <admin:MediaFileTree ID="MediaFileTree" runat="server" />
                        </InnerContent>
                    </ntabs:TabItem>
                    <ntabs:TabItem ID="ListingTab" runat="server">
                        <InnerContent>
                            <admin:MediaFileListing ID="MediaFileListing" runat="server" />
                        </InnerContent>
                    </ntabs:TabItem>
                </Items>
            </ntabs:TabContainer>
            <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
            <admin:HorizontalToolbar ID="BottomTreeToolbar" runat="server" />
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
