<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.MediaLibraryExplorer" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="mle" Namespace="Core.Web.Objects.Controls.MediaLibraryExplorer" Assembly="Core.Web" %>
<div class="media-library-explorer">
    <admin:ActionResultView ID="CustomActionResult" runat="server" />
    <mle:MediaLibraryTreeView ID="MediaLibrary" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
