<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Trees.MediaFileTree" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="nf" Namespace="norteNia.Controls.Filters" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="mle" Namespace="Core.Web.Objects.Controls.MediaLibraryExplorer" Assembly="Core.Web" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<nf:FiltersArea ID="Filters" runat="server">
    <Filters>
        <mle:MediaFilesTypeFilter ID="MediaFilesTypesFilter" runat="server" />
    </Filters>
</nf:FiltersArea>
<mle:MediaLibraryTreeView ID="Tree" runat="server" />
