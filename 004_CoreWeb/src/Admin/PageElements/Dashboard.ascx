<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.Dashboard" %>
<%@ Register TagPrefix="admin" TagName="DashboardItem" Src="~/Admin/PageElements/DashboardItem.ascx" %>
<div class="dashboard">
    <admin:DashboardItem ID="ContentPageModule" runat="server" Module="ContentPageManagement" />
    <admin:DashboardItem ID="CustomersManagementModule" runat="server" Module="CustomerManagement" />
    <admin:DashboardItem ID="CategoryManagementModule" runat="server" Module="CategoryManagement" />
    <admin:DashboardItem ID="ProductManagementModule" runat="server" Module="ProductManagement" />
    <admin:DashboardItem ID="OrderManagementModule" runat="server" Module="OrderManagement" />
    <admin:DashboardItem ID="FrontEndModule" runat="server" Module="FrontEnd" />
</div>
