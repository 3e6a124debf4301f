<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.SearchSection" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="commonc" Namespace="Core.Web.Controls.Common" Assembly="Core.Web" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="SearchSection">
    <h3><%= UI.Current.SearchSectionTitle %></h3>
    <common:PopupValidationSummary ID="PopupSummary" runat="server" />
    <commonc:SearchAutoCompleteTextBox ID="QuickSearchTextBox" runat="server" />
    <core:DropDownList ID="SearchTypeSelector" runat="server" />
    <span id="QuickSearchButton" runat="server" class="InputButton InputButtonViewA"><span><%= UI.Current.SearchButtonTitle %></span></span>
    <asp:CustomValidator ID="KeywordsValidator" runat="server" OnServerValidate="KeywordsValidatorValidate" Display="None" EnableClientScript="false" />
</div>
