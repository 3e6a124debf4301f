<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Products.ProductCategoriesViewer" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<cl:ProductCategoriesLabel ID="RelatableItems" runat="server" PropertyName="Name" />
