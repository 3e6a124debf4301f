<%@ Control Language="C#" Inherits="Core.Web.Controls.Basket.DiscountList" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.DBO.Entity.Discount" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupActionResult" Src="~/Controls/Common/PopupActionResult.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= ClientID %>" class="DiscountList">
    <common:PopupValidationSummary ID="PopupSummary" runat="server" />
    <common:PopupActionResult ID="ActionResultView" runat="server" />
    <h3><%= Config<UI>.Current.DiscountsListTitle %></h3>
    <asp:Repeater ID="Discounts" runat="server">
        <HeaderTemplate>
            <div class="TableData"><table>
                <thead><tr><th><%= Config<UI>.Current.CodeColumnName %></th><th><%= Config<UI>.Current.AmountColumnName %></th><th><%= Config<UI>.Current.Remove %></th></tr></thead>
                <tbody>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# HttpUtility.HtmlEncode(((DiscountCode)Container.DataItem).Code) %></td>
                    <td><%# FormatDiscountAmount((DiscountCode)Container.DataItem) %></td>
                    <td><a class="Delete" href="javascript:void(0);" onclick="<%# GetPostBackEventReference(string.Format(Core.Web.Constants.Actions.Current.DeleteItemTemplate, Container.ItemIndex)) %> return false;"><%= Config<UI>.Current.Remove %></a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
                </tbody>
            </table></div>
        </FooterTemplate>
    </asp:Repeater>
    <div class="<%= Config<Core.Web.Constants.CssConstants>.Current.InputRegionClass %>">
        <core:FieldView ID="DiscountCodeFieldView" runat="server" InputToDisplayID="DiscountCodeField" />
        <core:TextBox ID="DiscountCodeField" runat="server" ExtendedTemplate-IsRequired="true" />
        <common:SpanButton ID="ApplyButton" runat="server" OnClick="ApplyDiscountHandler" />
    </div>
</div>
