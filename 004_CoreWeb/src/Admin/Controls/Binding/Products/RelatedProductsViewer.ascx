<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Products.RelatedProductsViewer" MainEntityPrimaryKeyPropertyName="FirstProductID" RelatedEntityPrimaryKeyPropertyName="SecondProduct.ProductID" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<cl:RelatedProductsLabel ID="RelatableItems" runat="server" PropertyName="Title" />
