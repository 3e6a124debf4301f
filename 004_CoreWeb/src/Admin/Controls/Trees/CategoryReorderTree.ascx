<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Trees.CategoryReorderTree" %>
<%@ Register TagPrefix="ext" Namespace="norteNia.ExtendedControls.Tree" Assembly="norteNia.ExtendedControls" %>
<div class="category-reorder">
    <ext:AjaxTree ID="CategoryTree" runat="server" ServiceName="Category" UniquePrefix="CategoryTree" />
</div>
