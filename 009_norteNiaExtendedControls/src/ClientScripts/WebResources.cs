using System.Web.UI;

// Client scripts embedded in this assembly (see ClientScripts/*.js; names as in AjaxTreeConfig and
// JSConstants.ExtendedControlsScriptFileName), served through WebResource.axd / ScriptResource.axd.
[assembly: WebResource("norteNia.ExtendedControls.ClientScripts.AjaxTree.js", "text/javascript")]
[assembly: WebResource("norteNia.ExtendedControls.ClientScripts.ExtendedControls.js", "text/javascript")]
