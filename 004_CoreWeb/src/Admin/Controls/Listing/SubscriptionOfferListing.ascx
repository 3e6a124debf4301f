<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.SubscriptionOfferListing" %>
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
<grids:SubscriptionOfferGridView ID="Grid" runat="server" OnDataRetriving="DataRetrivingHandler">
    <Columns>
        <gc:GridColumn Header="Title" PropertyName="Product.Title" Width="250" />
        <gc:GridColumn Header="Length" PropertyName="Length" Width="80" />
        <gc:MoneyGridColumn Header="Price" PropertyName="Product.Price" Width="100" />
    </Columns>
    <ActionColumns>
        <gc:DetailsActionColumn />
    </ActionColumns>
</grids:SubscriptionOfferGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
