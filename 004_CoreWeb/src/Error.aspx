<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Error" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<asp:Content ID="ErrorContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="ErrorPage">
        <h1><%= UI.Current.ErrorPageTitle %></h1>
        <p><%= UI.Current.ErrorPageText %></p>
        <p><a href="<%= UrlBuilder.Home %>"><%= MetaDataConfig.Current.HomeTitle %></a></p>
    </div>
</asp:Content>
