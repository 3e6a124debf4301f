<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.XMLSiteMapPages.XMLSiteMapEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="XMLSiteMapEditor" Src="~/Admin/Controls/Editor/XMLSiteMapEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<%@ Register TagPrefix="ntabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="ProductEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <ntabs:TabContainer ID="TabContainer" runat="server">
                    <Items>
                        <ntabs:TabItem ID="DetailsTab" runat="server" Title="Details">
                            <InnerContent>
                                <admin:XMLSiteMapEditor ID="XMLSiteMapEditor" runat="server" />
                            </InnerContent>
                        </ntabs:TabItem>
                    </Items>
                </ntabs:TabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
