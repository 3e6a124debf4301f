<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.CurrencyRateListing" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="grids" Namespace="Core.Web.Admin.Controls.Grids" Assembly="Core.Web" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ncol" Namespace="norteNia.Controls.Collections" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="gc" Namespace="norteNia.Controls.Collections.GridColumns" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="oci" Namespace="Core.Web.Objects.Controls.InputColumns" Assembly="Core.Web" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <core:FilterTextBox ID="SearchBox" runat="server" />
    </Filters>
</nf:FiltersArea>
<grids:CurrencyRateGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Source" PropertyName="SourceCurrency.Name" Width="150" />
        <gc:GridColumn Header="Destination" PropertyName="DestinationCurrency.Name" Width="150" />
        <gc:GridColumn Header="Rate" PropertyName="ExchangeRate" Width="100" />
        <gc:DateGridColumn Header="Updated" PropertyName="LastUpdateTime" Width="130" />
        <gc:GridColumn Header="Update type" PropertyName="RateUpdateType.Name" Width="100" />
    </Columns>
    <InputRow>
        <oci:TextBoxColumn PropertyName="ExchangeRate" />
    </InputRow>
    <ActionColumns>
        <gc:StartEditActionColumn />
        <gc:SaveActionColumn />
        <gc:CancelActionColumn />
        <gc:DeleteActionColumn />
    </ActionColumns>
</grids:CurrencyRateGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
