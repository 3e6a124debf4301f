/*
 * Drop-down list that, at each pre-render, builds a client initialisation script from a configured
 * pattern filled with its ClientID and a combo-box class. It registers that script as a startup
 * script together with the combo-box script file, through the AJAX ScriptManager when the page has
 * one and through the page's ClientScript otherwise.
 */
using System.Web.UI;
using Core.Web.Constants;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Controls
{
    public class DesignedDropDownList : DropDownList
    {
        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            
            RegisterScripts(BuildInitializationScript());
        }
        
        private string BuildInitializationScript()
        {
            string comboBoxClass = Config<JSConstants>.Current.ComboBoxClass;
            // The pattern receives ClientID as {0} and the combo-box class as {1}.
            string initializationScript = string.Format(Config<JSConstants>.Current.ComboBoxInitializeScriptPattern,
                                                    ClientID, comboBoxClass);
            return initializationScript;
        }

        private void RegisterScripts(string initializationScript)
        {
            ScriptManager scriptManager = ScriptManager.GetCurrent(Page);

            // The startup key joins ClientID with a configured key, so each list gets its own
            // script while a repeated registration for the same list is ignored.
            if (scriptManager != null)
            {
                //Client ScriptManager Support
                ScriptManager.RegisterStartupScript(this, typeof(DesignedDropDownList), ClientID + Config<UploadConfig>.Current.InitializationScriptKey, initializationScript, true);
                scriptManager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.ComboBoxScriptFileName));
            }
            else
            {
                //Non Client ScriptManager Support
                Page.ClientScript.RegisterStartupScript(typeof(DesignedDropDownList), ClientID + Config<UploadConfig>.Current.InitializationScriptKey, initializationScript, true);

                // The include uses one fixed configured key, so the script file is included once
                // per page however many lists there are.
                Page.ClientScript.RegisterClientScriptInclude(Config<JSConstants>.Current.ComboBoxKey, BaseApplication.ApplicationPath + Config<JSConstants>.Current.ComboBoxScriptFileName);
            }
        }
    }
}
