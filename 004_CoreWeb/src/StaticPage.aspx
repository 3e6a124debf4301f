<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.StaticPage" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="content" TagName="ContentPageDetails" Src="~/Controls/ContentPages/ContentPageDetails.ascx" %>
<%@ Register TagPrefix="layout" TagName="AdvancedSearchControl" Src="~/Controls/Layout/AdvancedSearchControl.ascx" %>
<asp:Content ID="StaticContent" ContentPlaceHolderID="Content" runat="server">
    <content:ContentPageDetails ID="ContentPageDetails" runat="server" />
    <asp:PlaceHolder ID="AdvancedSearchArea" runat="server" Visible="false">
        <layout:AdvancedSearchControl ID="AdvancedSearch" runat="server" />
        <div class="Buttons"><common:SpanButton ID="SearchButton" runat="server" OnClick="SearchHandler" /></div>
    </asp:PlaceHolder>
</asp:Content>
