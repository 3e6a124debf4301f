<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Trees.MediaCategoryTree" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="trees" Namespace="Core.Web.Admin.Controls.Trees" Assembly="Core.Web" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<trees:MediaCategoryTreeView ID="Tree" runat="server" NodeProperty="Title" />
