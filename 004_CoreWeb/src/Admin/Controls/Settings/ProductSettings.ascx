<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.ProductSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:DropDownIntSetting ID="ItemsPerPageField" runat="server" SettingReference="DefaultItemsPerPage" />
        <cs:IntSetting ID="ShopByPriceFromField" runat="server" SettingReference="ShopByPriceFrom" />
        <cs:IntSetting ID="ShopByPriceToField" runat="server" SettingReference="ShopByPriceTo" />
        <cs:IntSetting ID="ShopByPriceIncrementField" runat="server" SettingReference="ShopByPriceIncrement" />
    </Settings>
</admin:SettingsEditor>
