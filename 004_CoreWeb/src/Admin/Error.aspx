<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Error" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<asp:Content ID="ErrorContent" ContentPlaceHolderID="Content" runat="server">
    <div class="error-page">
        <h1><%= UI.Current.ErrorPageTitle %></h1>
        <p><%= UI.Current.ErrorPageText %></p>
        <p><a href="<%= Path[1] %>"><%= UI.Current.CoreDashboard %></a></p>
    </div>
</asp:Content>
