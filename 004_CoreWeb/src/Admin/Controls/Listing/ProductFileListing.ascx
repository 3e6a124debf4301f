<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.ProductFileListing" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="grids" Namespace="Core.Web.Admin.Controls.Grids" Assembly="Core.Web" %>
<%@ Register TagPrefix="ac" Namespace="Core.Web.Admin.Controls.Grids.ActionColumns" Assembly="Core.Web" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ncol" Namespace="norteNia.Controls.Collections" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="gc" Namespace="norteNia.Controls.Collections.GridColumns" Assembly="norteNia.Controls" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <core:FilterTextBox ID="SearchBox" runat="server" />
    </Filters>
</nf:FiltersArea>
<grids:ProductFileGridView ID="Grid" runat="server" OnDataRetriving="DataRetrievingHandler">
    <Columns>
        <gc:GridColumn Header="Title" PropertyName="Title" Width="45" />
        <gc:GridColumn Header="File name" PropertyName="FileName" Width="40" />
        <ac:IsPreviewStatusColumn Header="Preview" PropertyName="IsPreview" Width="15" EnabledCssClass="enabled" DisabledCssClass="disabled" />
    </Columns>
</grids:ProductFileGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
