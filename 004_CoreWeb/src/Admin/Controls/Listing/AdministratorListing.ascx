<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.AdministratorListing" %>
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
<grids:AdministratorGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Login" PropertyName="Account.Login" Width="150" />
        <gc:GridColumn Header="First name" PropertyName="FirstName" Width="150" />
        <gc:GridColumn Header="Last name" PropertyName="LastName" Width="150" />
        <gc:GridColumn Header="Role" PropertyName="Account.AccountType.Name" Width="150" />
        <gc:GridColumn Header="E-mail" PropertyName="Account.Email" Width="180" />
    </Columns>
    <ActionColumns>
        <gc:DetailsActionColumn />
    </ActionColumns>
</grids:AdministratorGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
