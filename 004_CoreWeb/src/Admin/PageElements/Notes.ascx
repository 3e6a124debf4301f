<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.Notes" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="notes">
    <core:TextBox ID="NoteDescription" runat="server" CssClass="text-field text-field-120" />
    <a id="Add" runat="server" href="javascript:void(0);">Add</a>
    <asp:Repeater ID="NotesTable" runat="server">
        <HeaderTemplate><table></HeaderTemplate>
        <ItemTemplate>
            <tr class="<%# GetImageName(Eval("IsDone")) %>">
                <td><a href="#" onclick="<%# GetCheckEventReference(Eval("NoteID")) %> return false;"><%# IsDone(Eval("IsDone")) ? "[x]" : "[ ]" %></a></td>
                <td><%# HttpUtility.HtmlEncode(Eval("Description")) %></td>
                <td><a href="#" onclick="<%# GetDeleteEventReference(Eval("NoteID")) %> return false;">Delete</a></td>
            </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
</div>
