<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.XMLSiteMapListing" %>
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
<grids:XMLSiteMapGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Name" PropertyName="Name" Width="200" />
        <gc:GridColumn Header="Priority" PropertyName="Priority" Width="80" />
        <gc:GridColumn Header="Change frequency" PropertyName="SitemapChangeFrequency.Name" Width="120" />
        <gc:GridColumn Header="File name" PropertyName="FileName" Width="150" />
        <gc:GridColumn Header="Records per file" PropertyName="MaxRecordsCountPerFile" Width="100" />
    </Columns>
    <ActionColumns>
        <gc:DetailsActionColumn />
    </ActionColumns>
</grids:XMLSiteMapGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
