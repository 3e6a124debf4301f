<%@ Control Language="C#" Inherits="Core.Web.Controls.Vouchers.VoucherList" %>
