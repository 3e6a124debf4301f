<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.SubscriptionInformation" %>
<%@ Register TagPrefix="common" TagName="CollapsableBlock" Src="~/Controls/Common/CollapsableBlock.ascx" %>
<common:CollapsableBlock ID="SubscriptionsBlock" runat="server" Visible="false" IsExpanded="true">
    <Content>
        <div id="ContentDiv" runat="server" class="Subscriptions"></div>
    </Content>
</common:CollapsableBlock>
