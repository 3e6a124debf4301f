<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.QuickLinks" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="admin" TagName="QuickLinksItem" Src="~/Admin/PageElements/QuickLinksItem.ascx" %>
<div class="quick-links">
    <h3><%= UI.Current.GoTo %></h3>
    <ul>
        <admin:QuickLinksItem ID="NewContentPageLink" runat="server" Module="ContentPageManagement" />
        <admin:QuickLinksItem ID="NewCustomerManagementLink" runat="server" Module="CustomerManagement" />
        <admin:QuickLinksItem ID="NewProductManagementLink" runat="server" Module="ProductManagement" />
        <admin:QuickLinksItem ID="NewCategoryManagementLink" runat="server" Module="CategoryManagement" />
    </ul>
</div>
