<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Setup" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="setup" TagName="Start" Src="~/Admin/Controls/Setup/Start.ascx" %>
<%@ Register TagPrefix="setup" TagName="DatabaseDetails" Src="~/Admin/Controls/Setup/DatabaseDetails.ascx" %>
<%@ Register TagPrefix="setup" TagName="AccountDetails" Src="~/Admin/Controls/Setup/AccountDetails.ascx" %>
<%@ Register TagPrefix="setup" TagName="SmtpDetails" Src="~/Admin/Controls/Setup/SmtpDetails.ascx" %>
<%@ Register TagPrefix="setup" TagName="Installation" Src="~/Admin/Controls/Setup/Installation.ascx" %>
<%@ Register TagPrefix="setup" TagName="Finish" Src="~/Admin/Controls/Setup/Finish.ascx" %>
<asp:Content ID="SetupContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="SetupUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="setup">
                <h2><%= CurrentStepTitle %></h2>
                <p class="setup-description"><%= CurrentStepDescription %></p>
                <tabs:TabContainer ID="SetupTabMenu" runat="server">
                    <Items>
                        <tabs:TabItem ID="StartTab" runat="server" Title="Welcome" OnActivate="TabItemActivateHandler">
                            <InnerContent><setup:Start ID="StartStep" runat="server" /></InnerContent>
                        </tabs:TabItem>
                        <tabs:TabItem ID="DatabaseDetailsTab" runat="server" Title="Database" OnActivate="TabItemActivateHandler">
                            <InnerContent><setup:DatabaseDetails ID="DatabaseDetailsStep" runat="server" /></InnerContent>
                        </tabs:TabItem>
                        <tabs:TabItem ID="AccountDetailsTab" runat="server" Title="Account" OnActivate="TabItemActivateHandler">
                            <InnerContent><setup:AccountDetails ID="AccountDetailsStep" runat="server" /></InnerContent>
                        </tabs:TabItem>
                        <tabs:TabItem ID="SMTPDetailsTab" runat="server" Title="SMTP" OnActivate="TabItemActivateHandler">
                            <InnerContent><setup:SmtpDetails ID="SmtpDetails" runat="server" /></InnerContent>
                        </tabs:TabItem>
                        <tabs:TabItem ID="InstallationTab" runat="server" Title="Installation" OnActivate="TabItemActivateHandler">
                            <InnerContent><setup:Installation ID="InstallationStep" runat="server" /></InnerContent>
                        </tabs:TabItem>
                        <tabs:TabItem ID="FinishTab" runat="server" Title="Finish" OnActivate="TabItemActivateHandler">
                            <InnerContent><setup:Finish ID="FinishStep" runat="server" /></InnerContent>
                        </tabs:TabItem>
                    </Items>
                </tabs:TabContainer>
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
