<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.SpecialOfferProducts" %>
