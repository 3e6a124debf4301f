<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.MediaFileListing" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="grids" Namespace="Core.Web.Admin.Controls.Grids" Assembly="Core.Web" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ncol" Namespace="norteNia.Controls.Collections" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="gc" Namespace="norteNia.Controls.Collections.GridColumns" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="mle" Namespace="Core.Web.Objects.Controls.MediaLibraryExplorer" Assembly="Core.Web" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <core:FilterTextBox ID="SearchBox" runat="server" />
        <mle:MediaFilesCategoryFilter ID="CategoryFilter" runat="server" TextField="Title" Title="Category" />
        <mle:MediaFilesTypeFilter ID="MediaFilesTypesFilter" runat="server" Title="File type" />
    </Filters>
</nf:FiltersArea>
<grids:MediaFileGridView ID="Grid" runat="server">
    <Columns>
        <mle:MediaFileImageColumn Header="Image" PropertyName="FileName" Width="15" />
        <gc:GridColumn Header="Title" PropertyName="Title" Width="45" />
        <gc:GridColumn Header="File name" PropertyName="FileName" Width="40" />
    </Columns>
</grids:MediaFileGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
