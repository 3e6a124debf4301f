<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Login" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="nci" Namespace="norteNia.Controls.Inputs" Assembly="norteNia.Controls" %>
<asp:Content ID="LoginHeader" ContentPlaceHolderID="Header" runat="server">
    <script type="text/javascript" src="<%= ResolveUrl("~/Admin/Files/js/Core.Web.Admin.LoginForm.js") %>"></script>
</asp:Content>
<asp:Content ID="LoginContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="LoginUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="login">
                <h2>Administration login</h2>
                <admin:ActionResultView ID="ActionResultView" runat="server" />
                <admin:ValidationSummary ID="Errors" runat="server" />
                <div class="<%= GetRegionCSSClass(LoginBox) %>">
                    <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="LoginBox" />
                    <core:TextBox ID="LoginBox" runat="server" ExtendedTemplate-DisplayName="Login" />
                </div>
                <div class="<%= GetRegionCSSClass(PasswordBox) %>">
                    <core:FieldView ID="FieldView1" runat="server" InputToDisplayID="PasswordBox" />
                    <core:TextBox ID="PasswordBox" runat="server" ExtendedTemplate-DisplayName="Password" TextMode="Password" />
                </div>
                <nci:CustomValidator ID="CredentialsValidator" runat="server" OnServerValidate="ValidateUser" Display="None" EnableClientScript="false" />
                <div class="remember-me">
                    <input type="checkbox" id="RememberMe" runat="server" />
                    <label for="<%= RememberMe.ClientID %>">Remember me</label>
                </div>
                <div class="buttons">
                    <a id="submitButton" class="button button-fleft" href="javascript:<%= LoginUpdatePanel.GetPostBackEventReference(actions.Submit) %>"><span>Log in</span></a>
                    <a id="resetButton" class="button button-fleft" href="javascript:void(0);"><span>Reset</span></a>
                </div>
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
