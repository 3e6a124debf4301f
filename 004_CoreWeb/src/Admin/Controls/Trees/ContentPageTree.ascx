<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Trees.ContentPageTree" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="trees" Namespace="Core.Web.Admin.Controls.Trees" Assembly="Core.Web" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<trees:ContentPageTreeView ID="Tree" runat="server" NodeProperty="Header" />
