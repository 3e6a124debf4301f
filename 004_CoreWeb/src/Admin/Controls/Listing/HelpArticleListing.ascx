<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.HelpArticleListing" %>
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
<grids:HelpArticleGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Title" PropertyName="Title" Width="250" />
        <gc:GridColumn Header="Type" PropertyName="HelpArticleType.Name" Width="150" />
        <gc:GridColumn Header="Short description" PropertyName="ShortDescription" Width="300" />
    </Columns>
    <ActionColumns>
        <gc:DetailsActionColumn />
    </ActionColumns>
</grids:HelpArticleGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
