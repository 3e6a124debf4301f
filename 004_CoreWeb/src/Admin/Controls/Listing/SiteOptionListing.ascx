<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.SiteOptionListing" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="grids" Namespace="Core.Web.Admin.Controls.Grids" Assembly="Core.Web" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ncol" Namespace="norteNia.Controls.Collections" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="gc" Namespace="norteNia.Controls.Collections.GridColumns" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ac" Namespace="Core.Web.Admin.Controls.Grids.ActionColumns" Assembly="Core.Web" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <core:FilterTextBox ID="SearchBox" runat="server" />
    </Filters>
</nf:FiltersArea>
<grids:SiteOptionGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Name" PropertyName="Name" Width="300" />
        <ac:SiteOptionStatusColumn Header="Enabled" PropertyName="SiteOptionValue.SiteOptionValueID" Width="80" EnabledCssClass="enabled" DisabledCssClass="disabled" />
    </Columns>
</grids:SiteOptionGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
