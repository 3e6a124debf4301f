<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.OrderPages.OrderEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="OrderEditor" Src="~/Admin/Controls/Editor/OrderEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="OrderItemsTree" Src="~/Admin/Controls/Trees/OrderItemsTree.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="OrderEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:OrderTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:OrderTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:OrderEditor ID="OrderEditor" runat="server" />
                            </InnerContent>
                        </tabs:OrderTabItem>
                        <tabs:OrderTabItem ID="ItemsTab" runat="server">
                            <InnerContent>
                                <admin:OrderItemsTree ID="OrderItems" runat="server" />
                            </InnerContent>
                        </tabs:OrderTabItem>
                    </Items>
                </tabs:OrderTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
