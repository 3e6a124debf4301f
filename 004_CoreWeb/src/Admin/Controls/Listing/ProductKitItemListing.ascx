<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.ProductKitItemListing" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="grids" Namespace="Core.Web.Admin.Controls.Grids" Assembly="Core.Web" %>
<%@ Register TagPrefix="ac" Namespace="Core.Web.Admin.Controls.Grids.ActionColumns" Assembly="Core.Web" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ncol" Namespace="norteNia.Controls.Collections" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="oci" Namespace="Core.Web.Objects.Controls.InputColumns" Assembly="Core.Web" %>
<%@ Register TagPrefix="gc" Namespace="norteNia.Controls.Collections.GridColumns" Assembly="norteNia.Controls" %>
<admin:ValidationSummary ID="Errors" runat="server" />
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <core:FilterTextBox ID="SearchBox" runat="server" />
        <core:FilterDropDownList ID="CategoriesFilter" runat="server" PropertyName="Category.CategoryID" TextField="Name" Title="Category" />
    </Filters>
</nf:FiltersArea>
<grids:ProductKitItemGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Item" PropertyName="Title" Width="40" />
        <gc:GridColumn Header="Quantity" PropertyName="Quantity" Width="15" />
        <gc:MoneyGridColumn Header="Price" PropertyName="Price" Width="20" />
        <ac:ProductKitDefaultItemColumn Header="Default" PropertyName="IsDefault" Width="25" EnabledCssClass="enabled" DisabledCssClass="disabled" />
    </Columns>
    <InputRow>
        <oci:TextBoxColumn PropertyName="Quantity" />
        <oci:TextBoxColumn PropertyName="Price" />
    </InputRow>
    <ActionColumns>
        <gc:StartEditActionColumn />
        <gc:SaveActionColumn />
        <gc:CancelActionColumn />
    </ActionColumns>
</grids:ProductKitItemGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
