<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.ValidationSummary" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<div id="Messages" runat="server" class="validation-summary">
    <nc:CollapsableBox ID="CollapsableBox1" runat="server">
        <Body>
            <asp:Repeater ID="ErrorsList" runat="server">
                <HeaderTemplate><ul></HeaderTemplate>
                <ItemTemplate><li><%# ((IValidator)Container.DataItem).ErrorMessage %></li></ItemTemplate>
                <FooterTemplate></ul></FooterTemplate>
            </asp:Repeater>
        </Body>
    </nc:CollapsableBox>
</div>
