<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.AddressListing" %>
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
<grids:AddressGridView ID="Grid" runat="server" OnDataRetriving="DataRetrievingHandler">
    <Columns>
        <gc:GridColumn Header="Address line 1" PropertyName="AddressLine1" Width="200" />
        <gc:GridColumn Header="Address line 2" PropertyName="AddressLine2" Width="150" />
        <gc:GridColumn Header="Postcode" PropertyName="Postcode" Width="80" />
    </Columns>
    <ActionColumns>
        <gc:DetailsActionColumn />
    </ActionColumns>
</grids:AddressGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
