<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.WishListRepeater" %>
<%@ Register TagPrefix="common" Namespace="Core.Web.Controls.Common" Assembly="Core.Web" %>
<common:PopupActionResult ID="ActionResultView" runat="server" />
<asp:Repeater ID="Items" runat="server" OnItemDataBound="ItemDataBoundHandler">
    <HeaderTemplate><ul class="ProductListing WishList"></HeaderTemplate>
    <ItemTemplate>
        <li class="Product">
            <a id="ImageLink" runat="server" class="Image"><img id="Image" runat="server" /></a>
            <h3 class="Title"><a id="TitleLink" runat="server"></a></h3>
            <div id="Summary" runat="server" class="Summary"></div>
            <div class="BuyAndPrice">
                <span id="Price" runat="server" class="Price"></span>
                <span id="BuyArea" runat="server" class="Buy" visible="false"><a id="BuyLink" runat="server"></a></span>
                <a class="Delete" href="javascript:void(0);" onclick="<%# GetPostBackEventReference(string.Format(Core.Web.Constants.Actions.Current.DeleteItemTemplate, Eval("WishItemID"))) %> return false;">Delete</a>
            </div>
        </li>
    </ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
<script type="text/javascript" src="<%= norteNia.BLL.Utilities.UrlProvider.BaseUrl %>Files/js/Core.Web.Catalogue.js"></script>
