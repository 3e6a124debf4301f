<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.ProductListing" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="grids" Namespace="Core.Web.Admin.Controls.Grids" Assembly="Core.Web" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ncol" Namespace="norteNia.Controls.Collections" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="gc" Namespace="norteNia.Controls.Collections.GridColumns" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="pf" Namespace="Core.Web.Objects.Controls.ProductFilters" Assembly="Core.Web" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <core:FilterTextBox ID="SearchBox" runat="server" />
        <core:FilterDropDownList ID="ModelTypeFilter" runat="server" PropertyName="ProductType.ProductTypeID" Title="Type" />
        <core:FilterDropDownList ID="ManufacturerFilter" runat="server" PropertyName="Manufacturer.ManufacturerID" Title="Manufacturer" />
        <core:FilterDropDownList ID="SupplierFilter" runat="server" PropertyName="Supplier.SupplierID" Title="Supplier" />
        <pf:CategoryFilter ID="CategoryFilter" runat="server" Title="Category" />
    </Filters>
</nf:FiltersArea>
<grids:ProductGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Reference" PropertyName="Reference" Width="12" />
        <gc:GridColumn Header="Title" PropertyName="Title" Width="38" />
        <grids:ProductModelTypeGridColumn Header="Type" PropertyName="ProductType.Name" Width="15" />
        <gc:MoneyGridColumn Header="Price" PropertyName="Price" Width="15" />
        <gc:GridColumn Header="Quantity" PropertyName="Quantity" Width="10" />
        <gc:GridColumn Header="Manufacturer" PropertyName="Manufacturer.Title" Width="10" />
    </Columns>
</grids:ProductGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
