<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.CustomerPages.CustomerEditorPage" %>
<%@ Register TagPrefix="admin" TagName="VerticalToolbar" Src="~/Admin/Controls/VerticalToolbar.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpButton" Src="~/Admin/PageElements/HelpButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="CustomerEditor" Src="~/Admin/Controls/Editor/CustomerEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="CustomerDiscountCodesEditor" Src="~/Admin/Controls/Binding/Customers/CustomerDiscountCodesEditor.ascx" %>
<%@ Register TagPrefix="admin" TagName="CustomerAttributesEditorControl" Src="~/Admin/Controls/Binding/AttributeValues/CustomerAttributesEditorControl.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="Core.Web.Admin.Controls.TabMenu" Assembly="Core.Web" %>
<asp:Content ID="PageContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="CustomerEditorUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:HelpButton ID="HelpButton" runat="server" />
            <div class="details-page">
                <tabs:CustomerTabContainer ID="TabContainer" runat="server">
                    <Items>
                        <tabs:CustomerTabItem ID="DetailsTab" runat="server" ActiveForNewEntity="true">
                            <InnerContent>
                                <admin:CustomerEditor ID="CustomerEditor" runat="server" />
                            </InnerContent>
                        </tabs:CustomerTabItem>
                        <tabs:CustomerTabItem ID="DiscountCodeTab" runat="server" OnActivate="DiscountCodeTabActivateHandler">
                            <InnerContent>
                                <admin:CustomerDiscountCodesEditor ID="CustomerDiscountCodes" runat="server" />
                            </InnerContent>
                        </tabs:CustomerTabItem>
                        <tabs:CustomerTabItem ID="AttributesTab" runat="server">
                            <InnerContent>
                                <admin:CustomerAttributesEditorControl ID="AttributesEditor" runat="server" />
                            </InnerContent>
                        </tabs:CustomerTabItem>
                    </Items>
                </tabs:CustomerTabContainer>
                <admin:VerticalToolbar ID="VerticalToolbar" runat="server" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
