<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.AutoCompletionKeywordListing" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="grids" Namespace="Core.Web.Admin.Controls.Grids" Assembly="Core.Web" %>
<%@ Register TagPrefix="ac" Namespace="Core.Web.Admin.Controls.Grids.ActionColumns" Assembly="Core.Web" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="ncol" Namespace="norteNia.Controls.Collections" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="oci" Namespace="Core.Web.Objects.Controls.InputColumns" Assembly="Core.Web" %>
<%@ Register TagPrefix="gc" Namespace="norteNia.Controls.Collections.GridColumns" Assembly="norteNia.Controls" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <core:FilterTextBox ID="SearchBox" runat="server" />
    </Filters>
</nf:FiltersArea>
<grids:AutoCompletionKeywordGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Keyword" PropertyName="Text" Width="300" />
        <ac:AutoCompletionStatusColumn Header="Enabled" PropertyName="Enabled" Width="80" EnabledCssClass="enabled" DisabledCssClass="disabled" />
    </Columns>
    <InputRow>
        <oci:TextBoxColumn PropertyName="Text" />
    </InputRow>
    <ActionColumns>
        <gc:StartEditActionColumn />
        <gc:SaveActionColumn />
        <gc:CancelActionColumn />
    </ActionColumns>
</grids:AutoCompletionKeywordGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
