<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.ReviewListing" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="grids" Namespace="Core.Web.Admin.Controls.Grids" Assembly="Core.Web" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ncol" Namespace="norteNia.Controls.Collections" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="gc" Namespace="norteNia.Controls.Collections.GridColumns" Assembly="norteNia.Controls" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <core:FilterTextBox ID="SearchBox" runat="server" />
        <core:FilterDropDownList ID="ProductFilter" runat="server" Title="Product" />
        <core:FilterDateRange ID="CreationDateFilter" runat="server" PropertyName="CreationDate" Title="Date" />
    </Filters>
</nf:FiltersArea>
<grids:ReviewGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Product" PropertyName="Product.Title" Width="30" />
        <gc:GridColumn Header="Review" PropertyName="ShortText" Width="45" />
        <gc:DateGridColumn Header="Date" PropertyName="CreationDate" Width="25" />
    </Columns>
</grids:ReviewGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
