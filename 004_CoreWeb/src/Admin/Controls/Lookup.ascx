<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Lookup" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="CustomPopup" Src="~/Admin/Controls/Popup/CustomPopup.ascx" %>
<admin:SpanButton ID="Find" runat="server" />
<admin:CustomPopup ID="LookupPopup" runat="server" />
