<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.SimpleLookup" %>
<%@ Register TagPrefix="admin" TagName="CustomPopup" Src="~/Admin/Controls/Popup/CustomPopup.ascx" %>
<admin:CustomPopup ID="LookupPopup" runat="server" />
