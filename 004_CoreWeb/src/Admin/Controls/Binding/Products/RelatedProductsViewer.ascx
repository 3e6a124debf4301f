<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Products.RelatedProductsViewer" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<cl:ProductAttributesLabel ID="RelatableItems" runat="server" PropertyName="Name" />
