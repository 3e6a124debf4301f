<%@ Page Language="C#" Inherits="Core.Web.DownloadFiles" %>
