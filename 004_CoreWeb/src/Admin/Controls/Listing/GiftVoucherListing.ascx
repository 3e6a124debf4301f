<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.GiftVoucherListing" %>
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
    </Filters>
</nf:FiltersArea>
<grids:GiftVoucherGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Title" PropertyName="Product.Title" Width="250" />
        <gc:GridColumn Header="Reference" PropertyName="Product.Reference" Width="120" />
        <gc:MoneyGridColumn Header="Price" PropertyName="Product.Price" Width="100" />
        <gc:BinaryGridColumn Header="Enabled" PropertyName="Enabled" Width="80" TrueValue="Yes" FalseValue="No" />
    </Columns>
    <ActionColumns>
        <gc:DetailsActionColumn />
    </ActionColumns>
</grids:GiftVoucherGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
