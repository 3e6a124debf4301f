<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.SidePanel" %>
<%@ Register TagPrefix="acc" Namespace="norteNia.Controls.Accordions" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<%@ Register TagPrefix="pe" Namespace="Core.Web.Admin.PageElements" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="Notes" Src="~/Admin/PageElements/Notes.ascx" %>
<div class="side-panel">
    <pe:MenuSubItemsView ID="MenuSubItems" runat="server" />
    <acc:Accordion ID="Accordion" runat="server">
        <Items>
            <acc:AccordionItem ID="CalendarItem" runat="server">
                <InnerContent>
                    <div id="CalendarContainer" runat="server"></div>
                </InnerContent>
            </acc:AccordionItem>
            <acc:AccordionItem ID="NotesItem" runat="server">
                <InnerContent>
                    <nbll:UpdatePanel ID="NotesUpdatePane" runat="server">
                        <ContentTemplate>
                            <admin:Notes ID="Notes" runat="server" />
                        </ContentTemplate>
                    </nbll:UpdatePanel>
                </InnerContent>
            </acc:AccordionItem>
        </Items>
    </acc:Accordion>
</div>
