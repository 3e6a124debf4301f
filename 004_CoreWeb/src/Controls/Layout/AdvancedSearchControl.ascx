<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.AdvancedSearchControl" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="commonc" Namespace="Core.Web.Controls.Common" Assembly="Core.Web" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="AdvancedSearch">
    <common:PopupValidationSummary ID="PopupSummary" runat="server" />
    <asp:CustomValidator ID="KeywordsValidator" runat="server" OnServerValidate="KeywordsValidatorValidate" Display="None" EnableClientScript="false" />
    <div class="Field"><label><%= UI.Current.AllWordsSearchDescription %></label> <commonc:SearchAutoCompleteTextBox ID="AllWordsTextBoxAutoComplete" runat="server" /></div>
    <div class="Field"><label><%= UI.Current.ExactPhraseSearchDescription %></span></label> <core:TextBox ID="ExectPhraseTextBox" runat="server" /></div>
    <div class="Field"><label><%= UI.Current.AtLeastOneWordSearchDescription %></label> <commonc:SearchAutoCompleteTextBox ID="LeastOneWordTextBoxAutoComplete" runat="server" /></div>
    <div class="Field"><label><%= UI.Current.WithoutWordSearchDescription %></label> <core:TextBox ID="WithoutWordTextBox" runat="server" /></div>
    <div class="Field"><label><%= UI.Current.SearchTargetDisplayName %></label> <core:DropDownList ID="SearchTypeSelector" runat="server" /></div>
</div>
