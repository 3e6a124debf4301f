<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Currencies.CurrencyRatesViewer" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<cl:CurrencyRatesLabel ID="RelatableItems" runat="server" PropertyName="Name" />
