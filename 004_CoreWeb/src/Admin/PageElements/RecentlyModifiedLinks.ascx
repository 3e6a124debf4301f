<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.RecentlyModifiedLinks" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<div class="recently-modified">
    <h2><%= UI.Current.LatelyUpdatePageTitle %></h2>
    <div class="recently-modified-filters">
        <label><%= UI.Current.LatelyUpdateShowText %></label>
        <asp:DropDownList ID="EntityTypeFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="EntityTypeChangedHandler" />
        <label><%= UI.Current.SortBy %></label>
        <asp:DropDownList ID="SortField" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SortChanged" />
        <label><%= UI.Current.RecordsPerPage %></label>
        <asp:DropDownList ID="PageSizeField" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PageSizeChanged" />
    </div>
    <table class="recently-modified-items">
        <tr>
            <th><%= UI.Current.LatelyUpdateTypeText %></th>
            <th><%= UI.Current.LatelyUpdateTitleText %></th>
            <th><%= UI.Current.LatelyUpdateModifiedText %></th>
            <th></th>
        </tr>
        <asp:PlaceHolder ID="Items" runat="server" />
    </table>
</div>
