using System.Web.UI;

// Client scripts embedded in this assembly (see ClientScripts/*.js and the resource names in JSConstants),
// served through WebResource.axd / ScriptResource.axd.
[assembly: WebResource("norteNia.Controls.ClientScripts.norteNiaCore.js", "text/javascript")]
[assembly: WebResource("norteNia.Controls.ClientScripts.norteNiaTabContainer.js", "text/javascript")]
[assembly: WebResource("norteNia.Controls.ClientScripts.norteNiaAccordion.js", "text/javascript")]
[assembly: WebResource("norteNia.Controls.ClientScripts.norteNiaTree.js", "text/javascript")]
[assembly: WebResource("norteNia.Controls.ClientScripts.norteNiaCollapsableBox.js", "text/javascript")]
[assembly: WebResource("norteNia.Controls.ClientScripts.norteNiaDatepickerAssistant.js", "text/javascript")]
