<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.OrderListing" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="grids" Namespace="Core.Web.Admin.Controls.Grids" Assembly="Core.Web" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ncol" Namespace="norteNia.Controls.Collections" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="gc" Namespace="norteNia.Controls.Collections.GridColumns" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<admin:ValidationSummary ID="FiltersValidationSummary" runat="server" />
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <core:FilterTextBox ID="SearchBox" runat="server" />
        <core:FilterDropDownList ID="PaymentMethodFilter" runat="server" Title="Payment method" PropertyName="PaymentType.PaymentTypeID" />
        <core:FilterDropDownList ID="PaymentOrderStatusFilter" runat="server" Title="Status" PropertyName="PaymentOrderStatus.PaymentOrderStatusID" />
        <core:FilterDateRange ID="OrderPostedDateRange" runat="server" Title="Posted" PropertyName="PostedDate" />
    </Filters>
</nf:FiltersArea>
<grids:OrderGridView ID="Grid" runat="server">
    <Columns>
        <gc:DateGridColumn Header="Posted" PropertyName="PostedDate" Width="130" />
        <gc:GridColumn Header="E-mail" PropertyName="Email" Width="180" />
        <gc:GridColumn Header="Status" PropertyName="PaymentOrderStatus.Name" Width="120" />
        <gc:GridColumn Header="Payment method" PropertyName="PaymentType.Name" Width="120" />
        <gc:MoneyGridColumn Header="Total" PropertyName="GrandTotal" Width="100" />
    </Columns>
</grids:OrderGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
