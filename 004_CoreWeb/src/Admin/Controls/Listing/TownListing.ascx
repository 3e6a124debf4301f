<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.TownListing" %>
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
        <core:FilterDropDownList ID="CountryFilter" runat="server" Title="Country" AutoPostBack="true" />
        <core:FilterDropDownList ID="CountyFilter" runat="server" Title="County" />
    </Filters>
</nf:FiltersArea>
<grids:TownGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Name" PropertyName="Name" Width="250" />
        <gc:GridColumn Header="County" PropertyName="County.Name" Width="200" />
        <gc:GridColumn Header="Country" PropertyName="County.Country.Name" Width="200" />
    </Columns>
    <ActionColumns>
        <gc:DetailsActionColumn />
    </ActionColumns>
</grids:TownGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
