<%@ Page Language="C#" Inherits="Core.Web.Objects.Web.BaseFrontPage" %>
<%@ Register TagPrefix="content" TagName="ContentPageDetails" Src="~/Controls/ContentPages/ContentPageDetails.ascx" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><%= HttpUtility.HtmlEncode(Metadata.Title) %></title>
</head>
<body class="Popup">
    <form id="form1" runat="server">
        <content:ContentPageDetails ID="ContentPageDetails" runat="server" />
        <p><a href="javascript:window.close();">Close</a></p>
    </form>
</body>
</html>
