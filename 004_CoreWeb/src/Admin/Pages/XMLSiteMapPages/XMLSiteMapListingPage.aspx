<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.XMLSiteMapPages.XMLSiteMapListingPage" %>
<%@ Register TagPrefix="admin" TagName="HorizontalToolbar" Src="~/Admin/Controls/HorizontalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="XMLSiteMapListing" Src="~/Admin/Controls/Listing/XMLSiteMapListing.ascx" %>
<%@ Register TagPrefix="admin" TagName="SiteMapExport" Src="~/Admin/Controls/XMLSiteMap/SiteMapExport.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="ntabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="ProductListingUpdatePanel" runat="server">
        <ContentTemplate>
            <ntabs:TabContainer ID="OrderReportsTabMenu" runat="server">
                <Items>
                    <ntabs:TabItem ID="PageTypesTab" runat="server">
                        <InnerContent>
                            <admin:HorizontalToolbar ID="TopToolbar" runat="server" />
                            <admin:XMLSiteMapListing ID="XMLSiteMapListing" runat="server" />
                            <admin:HorizontalToolbar ID="BottomToolbar" runat="server" />
                        </InnerContent>
                    </ntabs:TabItem>
                    <ntabs:TabItem ID="ExportTab" runat="server">
                        <InnerContent>
                            <admin:SiteMapExport ID="SiteMapExport" runat="server" />
                        </InnerContent>
                    </ntabs:TabItem>
                </Items>
            </ntabs:TabContainer>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
