/*
 * Renders the client side of a long-running ProgressCommand. During init it adds the jQuery
 * progress bar, timers and progress monitor scripts. In prerender, and only when a Task is
 * assigned, it emits a startup script that attaches the progressMonitor plugin to this control's
 * bar element. That script carries the task service URL, TaskKey, the state field selector, the
 * two image URLs and three handler bodies taken from CompletePostback, ErrorHandler and
 * CancelPostback. Both script steps use the page's ScriptManager when one exists and fall back to
 * Page.ClientScript otherwise.
 */
namespace Core.Web.Admin.Controls
{
  using System;
  using System.Text;
  using System.Web.UI;
  using norteNia.Core.Commands.Progress;
  using Core.Web.Constants;
  using Core.Web.Objects.Utility.JSHelpers;
  using Core.Web.Objects.Utility;
  using norteNia.BLL.Web;
  using norteNia.Controls;
  using norteNia.Core.Config.Constants;

  public class TaskProgressMonitor : BaseControl
  {
    public const int MinimumValue = 0;
    public const int MaximumValue = 100;
    /// <summary>
    /// This suffix, like StateField below, is appended to ClientID to build element IDs, so several
    /// monitors on one page get distinct IDs.
    /// </summary>
    public const string ProgressBar = "ProgressBar";

    public const string StateField = "StateField";

    /// <summary>
    /// Width that ProgressWidth scales against; 120 unless it is set.
    /// </summary>
    private int width = 120;

    private string completePostback = string.Empty;

    private string errorHandler = string.Empty;

    private string cancelPostback = string.Empty;

    /// <summary>
    /// Each default image path joins the application path with the configured image when the
    /// control is constructed; setting ProgressBoxImage or ProgressBarImage replaces it.
    /// </summary>
    private string progressBoxImage = string.Concat(BaseApplication.ApplicationPath, Config<Images>.Current.ProgressBoxImage);

    private string progressBarImage = string.Concat(BaseApplication.ApplicationPath, Config<Images>.Current.ProgressBarImage);

    public string Title
    {
      get;
      set;
    }

    public string TaskKey
    {
      get;
      set;
    }

    public ProgressCommand Task
    {
      get;
      set;
    }

    public int CurrentProgress
    {
      get
      {
        int result = 0;
        // Without a Task the control reports 0 progress instead of failing, and CurrentState
        // likewise returns an empty string.
        if (this.Task != null)
        {
          result = this.Task.CurrentProgress.Progress;
        }
        return result;
      }
    }

    public string CurrentState
    {
      get
      {
        string result = string.Empty;
        if (this.Task != null)
        {
          result = this.Task.CurrentProgress.State;
        }
        return result;
      }
    }

    public string CompletePostback
    {
      get { return this.completePostback; }
      set { this.completePostback = value; }
    }

    public string ErrorHandler
    {
      get { return this.errorHandler; }
      set { this.errorHandler = value; }
    }

    public string CancelPostback
    {
      get { return this.cancelPostback; }
      set { this.cancelPostback = value; }
    }

    public string ProgressBoxImage
    {
      get { return this.progressBoxImage; }
      set { this.progressBoxImage = value; }
    }

    public string ProgressBarImage
    {
      get { return this.progressBarImage; }
      set { this.progressBarImage = value; }
    }

    public int Width
    {
      get { return this.width; }
      set { this.width = value; }
    }

    protected int ProgressWidth
    {
      get
      {
        // Maps progress onto a value from -Width up to 0. With Width 120, progress 25 gives (25 /
        // 100.0 - 1) * 120 = -90, progress 100 gives 0 and progress 0 gives -120. The cast to
        // double keeps 25 / 100 from truncating to 0.
        return (int)(((CurrentProgress / (double)MaximumValue) - 1) * Width);
      }
    }

    protected string ProgressBarID
    {
      // For example, ClientID "ctl00_Monitor" becomes "ctl00_MonitorProgressBar"; StateFieldID
      // follows the same pattern with "StateField".
      get { return this.ClientID + ProgressBar; }
    }

    protected string StateFieldID
    {
      get { return this.ClientID + StateField; }
    }

    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      // Script files are referenced at init, ahead of the prerender step that registers the
      // startup script calling the plugin.
      this.AddScriptReferences();
    }

    protected override void OnPreRender(EventArgs e)
    {
      base.OnPreRender(e);

      // With no Task, no startup script is emitted and the bar is never attached to the plugin.
      if (this.Task != null)
      {
        this.RegisterScripts(this.BuildInitializationScript());
      }
    }

    private void AddScriptReferences()
    {
      ScriptManager manager = ScriptManager.GetCurrent(this.Page);

      // With a ScriptManager, the files join its Scripts collection. Otherwise each file is
      // registered as a client script include under its configured key, and a repeated
      // registration with the same key is ignored. Both branches keep the same file order.
      if (manager != null)
      {
        manager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.JQueryProgressBarScriptPath));
        manager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.JQueryTimersScriptPath));
        manager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.JQueryProgressMonitorScriptPath));
      }
      else
      {
        this.Page.ClientScript.RegisterClientScriptInclude(
          Config<JSConstants>.Current.JQueryProgressBarScriptKey,
          BaseApplication.ApplicationPath + Config<JSConstants>.Current.JQueryProgressBarScriptPath);
        this.Page.ClientScript.RegisterClientScriptInclude(
          Config<JSConstants>.Current.JQueryTimersScriptKey,
          BaseApplication.ApplicationPath + Config<JSConstants>.Current.JQueryTimersScriptPath);
        this.Page.ClientScript.RegisterClientScriptInclude(
          Config<JSConstants>.Current.JQueryProgressMonitorScriptKey,
          BaseApplication.ApplicationPath + Config<JSConstants>.Current.JQueryProgressMonitorScriptPath);
      }
    }

    private string BuildInitializationScript()
    {
      StringBuilder initializationScript = new StringBuilder();

      // The doubled brace in the format string emits a literal opening brace for the plugin's
      // options object. Each handler string is inserted verbatim as a statement inside a function
      // body, so an empty handler yields a function containing only a semicolon.
      initializationScript.AppendFormat("$('{0}').progressMonitor({{", JSHelper.IdSelector(this.ProgressBarID));
      initializationScript.AppendFormat("serviceUrl: '{0}',", UrlBuilder.TaskServiceUrl);
      initializationScript.AppendFormat("taskKey: '{0}',", this.TaskKey);
      initializationScript.AppendFormat("stateIndicator: '{0}',", JSHelper.IdSelector(this.StateFieldID));
      initializationScript.Append("completeHandler : function() {");
      initializationScript.AppendFormat("{0};", this.CompletePostback);
      initializationScript.Append("},");
      initializationScript.Append("errorHandler : function() {");
      initializationScript.AppendFormat("{0};", this.ErrorHandler);
      initializationScript.Append("},");
      initializationScript.Append("cancelHandler : function() {");
      initializationScript.AppendFormat("{0};", this.CancelPostback);
      initializationScript.Append("},");
      initializationScript.AppendFormat("progressBoxImage: '{0}',", this.ProgressBoxImage);
      // The last option has no trailing comma before the closing "});" that ends the object and
      // the call.
      initializationScript.AppendFormat("progressBarImage: '{0}'", this.ProgressBarImage);
      initializationScript.Append("});");

      return initializationScript.ToString();
    }

    private void RegisterScripts(string initializationScript)
    {
      // The key joins ClientID with a shared suffix, so each monitor instance registers its own
      // script. A second registration with the same type and key is ignored, and the final true
      // wraps the code in script tags.
      if (ScriptManager.GetCurrent(this.Page) != null)
      {
        ScriptManager.RegisterStartupScript(
          this,
          typeof(TaskProgressMonitor),
          this.ClientID + js.Initialization,
          initializationScript,
          true);
      }
      else
      {
        this.Page.ClientScript.RegisterStartupScript(
          typeof(TaskProgressMonitor),
          this.ClientID + js.Initialization,
          initializationScript,
          true);
      }
    }
  }
}
