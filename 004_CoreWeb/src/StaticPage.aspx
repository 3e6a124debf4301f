<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Objects.Web.BaseFrontPage" %>
<%@ Register TagPrefix="content" TagName="ContentPageDetails" Src="~/Controls/ContentPages/ContentPageDetails.ascx" %>
<asp:Content ID="StaticContent" ContentPlaceHolderID="Content" runat="server">
    <content:ContentPageDetails ID="ContentPageDetails" runat="server" />
</asp:Content>
