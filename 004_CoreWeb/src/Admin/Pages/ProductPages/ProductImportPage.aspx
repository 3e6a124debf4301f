<%@ Page Language="C#" MasterPageFile="~/Admin/CoreAdmin.Master" Inherits="Core.Web.Admin.Pages.ProductPages.ProductImportPage" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="tabs" Namespace="norteNia.Controls.Tabs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="SpanButton" Src="~/Admin/PageElements/SpanButton.ascx" %>
<%@ Register TagPrefix="admin" TagName="FileUpload" Src="~/Admin/Controls/FileUpload/FileUpload.ascx" %>
<%@ Register TagPrefix="admin" TagName="TaskProgress" Src="~/Admin/Controls/Import/TaskProgress.ascx" %>
<asp:Content ID="ImportContent" ContentPlaceHolderID="Content" runat="server">
    <nbll:UpdatePanel ID="ImportUpdatePanel" runat="server">
        <ContentTemplate>
            <admin:ActionResultView ID="ImportResult" runat="server" />
            <tabs:TabContainer ID="ImportTabMenu" runat="server">
                <Items>
                    <tabs:TabItem ID="ImportTab" runat="server">
                        <InnerContent>
                            <div class="input-region">
                                <label><asp:Literal ID="FileTitle" runat="server" />:</label>
                                <admin:FileUpload ID="ImportFile" runat="server" />
                            </div>
                            <div class="input-region"><asp:CheckBox ID="IgnoreErrors" runat="server" Checked="true" /></div>
                            <div class="input-region"><asp:CheckBox ID="OverrideExisting" runat="server" Checked="true" /></div>
                            <div class="buttons"><admin:SpanButton ID="Import" runat="server" /></div>
                            <admin:TaskProgress ID="ImportProgress" runat="server" />
                        </InnerContent>
                    </tabs:TabItem>
                    <tabs:TabItem ID="UtilitiesTab" runat="server">
                        <InnerContent>
                            <div class="buttons"><admin:SpanButton ID="Reindex" runat="server" Title="Reindex" /></div>
                            <admin:TaskProgress ID="ReindexProgress" runat="server" />
                        </InnerContent>
                    </tabs:TabItem>
                </Items>
            </tabs:TabContainer>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
