<%@ Control Language="C#" Inherits="Core.Web.Controls.Vouchers.VoucherApplying" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Shopping" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupActionResult" Src="~/Controls/Common/PopupActionResult.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= ClientID %>" class="VoucherApplying">
    <common:PopupValidationSummary ID="PopupSummary" runat="server" />
    <common:PopupActionResult ID="ActionResultView" runat="server" />
    <h3><%= Config<UI>.Current.VouchersListTitle %></h3>
    <asp:Repeater ID="AppliedVouchers" runat="server">
        <HeaderTemplate>
            <div class="TableData"><table>
                <thead><tr><th><%= Config<UI>.Current.CodeColumnName %></th><th><%= Config<UI>.Current.AmountColumnName %></th><th><%= Config<UI>.Current.Remove %></th></tr></thead>
                <tbody>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# HttpUtility.HtmlEncode(((VoucherUsing)Container.DataItem).Voucher.Code) %></td>
                    <td><%# UserMoney(((VoucherUsing)Container.DataItem).Amount) %></td>
                    <td><a class="Delete" href="javascript:void(0);" onclick="<%# GetPostBackEventReference("CancelVoucher" + ((VoucherUsing)Container.DataItem).Voucher.Code) %> return false;"><%= Config<UI>.Current.Remove %></a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
                </tbody>
            </table></div>
        </FooterTemplate>
    </asp:Repeater>
    <div class="<%= Config<Core.Web.Constants.CssConstants>.Current.InputRegionClass %>">
        <core:FieldView ID="VoucherCodeFieldView" runat="server" InputToDisplayID="VoucherCodeField" />
        <core:TextBox ID="VoucherCodeField" runat="server" ExtendedTemplate-IsRequired="true" />
        <common:SpanButton ID="ApplyButton" runat="server" OnClick="ApplyVoucherHandler" />
    </div>
</div>
