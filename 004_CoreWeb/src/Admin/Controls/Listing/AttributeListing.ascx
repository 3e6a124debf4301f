<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Listing.AttributeListing" %>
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
<grids:AttributeGridView ID="Grid" runat="server">
    <Columns>
        <gc:GridColumn Header="Name" PropertyName="Name" Width="200" />
        <gc:GridColumn Header="Description" PropertyName="Description" Width="300" />
        <ac:IsCustomerAttributeActionColumn Header="Customer attribute" PropertyName="IsCustomerAttribute" Width="100" EnabledCssClass="enabled" DisabledCssClass="disabled" />
    </Columns>
    <InputRow>
        <oci:TextBoxColumn PropertyName="Name" />
        <oci:TextBoxColumn PropertyName="Description" />
    </InputRow>
    <ActionColumns>
        <gc:StartEditActionColumn />
        <gc:SaveActionColumn />
        <gc:CancelActionColumn />
        <gc:DetailsActionColumn />
    </ActionColumns>
</grids:AttributeGridView>
<div class="listing-footer">
    <ncol:ItemsCounter ID="ItemsCounter" runat="server" />
    <ncol:Paginator ID="GridPaginator" runat="server" />
    <ncol:PageSizeChanger ID="PageSize" runat="server" />
</div>
