<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Trees.CategoryTree" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="trees" Namespace="Core.Web.Admin.Controls.Trees" Assembly="Core.Web" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<trees:CategoryTreeView ID="Tree" runat="server" NodeProperty="Name" />
