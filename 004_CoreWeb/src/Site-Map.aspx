<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Objects.Web.BaseFrontPage" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="tree" Namespace="Core.Web.Controls.Tree" Assembly="Core.Web" %>
<asp:Content ID="SiteMapContent" ContentPlaceHolderID="Content" runat="server">
    <h1><%= MetaDataConfig.Current.SitemapTitle %></h1>
    <tree:SiteMapTree ID="SiteMapTree" runat="server" />
</asp:Content>
