<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Popup.CustomPopup" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<div id="<%= ClientID %>Popup" class="popup-window" style="display: none;">
    <input type="hidden" id="PopupParentIDHiddenField" runat="server" />
    <div class="popup-header">
        <a href="javascript:<%= CloseReference %>" class="popup-close"><img src="<%= CloseImageUri %>" alt="Close" /></a>
    </div>
    <div id="<%= ClientID %>RoundedContent" class="popup-content">
        <nbll:UpdatePanel ID="PopupUpdatePanel" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:PlaceHolder ID="InnerArea" runat="server" />
            </ContentTemplate>
        </nbll:UpdatePanel>
    </div>
</div>
