<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Currencies.CurrencyRatesEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="SimpleLookup" Src="~/Admin/Controls/SimpleLookup.ascx" %>
<%@ Register TagPrefix="admin" TagName="CurrencyRateListing" Src="~/Admin/Controls/Listing/CurrencyRateListing.ascx" %>
<div class="binding-editor">
    <admin:SimpleLookup ID="CurrencyLookup" runat="server" InnerControlVirtualPath="~/Admin/Controls/Listing/CurrencyRateLookupListing.ascx" />
    <admin:CurrencyRateListing ID="CurrencyRates" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
