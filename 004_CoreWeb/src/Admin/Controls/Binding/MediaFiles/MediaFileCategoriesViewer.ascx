<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.MediaFiles.MediaFileCategoriesViewer" MainEntityPropertyName="File" RelatedEntityPropertyName="Category" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<cl:MediaFileCategoriesLabel ID="RelatableItems" runat="server" PropertyName="Title" />
