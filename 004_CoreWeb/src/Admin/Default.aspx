<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Default" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="admin" TagName="Dashboard" Src="~/Admin/PageElements/Dashboard.ascx" %>
<%@ Register TagPrefix="admin" TagName="RecentlyModifiedLinks" Src="~/Admin/PageElements/RecentlyModifiedLinks.ascx" %>
<%@ Register TagPrefix="admin" TagName="QuickLinks" Src="~/Admin/PageElements/QuickLinks.ascx" %>
<%@ Register TagPrefix="admin" TagName="HelpTip" Src="~/Admin/PageElements/HelpTip.ascx" %>
<asp:Content ID="DefaultContent" ContentPlaceHolderID="Content" runat="server">
    <div class="dashboard-page">
        <h1><%= UI.Current.CoreDashboard %></h1>
        <admin:Dashboard ID="DashboardControl" runat="server" />
        <div class="dashboard-side">
            <admin:QuickLinks ID="QuickLinksControl" runat="server" />
            <admin:HelpTip ID="HelpTip" runat="server" />
        </div>
        <nbll:UpdatePanel ID="DashboardUpdatePanel" runat="server">
            <ContentTemplate>
                <admin:RecentlyModifiedLinks ID="RecentlyModifiedLinksControl" runat="server" />
            </ContentTemplate>
        </nbll:UpdatePanel>
    </div>
</asp:Content>
