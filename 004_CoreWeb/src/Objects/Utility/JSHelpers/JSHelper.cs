/*
 * Builds jQuery script strings from format templates held in JSConstants configuration and can
 * register them as startup scripts. The selector helpers and OnDomReady each format one argument
 * into a template. The message helpers fill a template with the selector, a top element, the JSON
 * of a JQueryMessageArgs and the message, then wrap the result in OnDomReady. Overloads that take
 * an IScriptManager register that string under a name made from a configured prefix and a rolling
 * window index. Overloads without a top element pass the configured Null value, and several set
 * messageType on the caller's args object before serializing it.
 */
using System.Web.Script.Serialization;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Objects.Utility.JSHelpers.Messages;

namespace Core.Web.Objects.Utility.JSHelpers
{
	public class JSHelper
	{
		private static readonly JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
		/// <summary>
		/// Configuration is read once, when the class is first used, and every template below comes
		/// from it.
		/// </summary>
		private static readonly Core.Web.Constants.JSConstants js = Config<Core.Web.Constants.JSConstants>.Current;
		public static string FormSelector = "form";

		/// <summary>
		/// Returns js selector for className 
		/// </summary>
		public static string ClassSelector(string className)
		{
			return string.Format(js.JQueryClassSelectorTemplate, className);
		}

		/// <summary>
		/// Returns js selector for id
		/// </summary>
		public static string IdSelector(string id)
		{
			return string.Format(js.JQueryIdSelectorTemplate, id);
		}

		/// <summary>
		/// Returns js selector for elementName
		/// </summary>
		public static string ElementNameSelector(string elementName)
		{
			return string.Format(js.JQueryElementNameSelectorTemplate, elementName);
		}

		/// <summary>
		/// Returns js script wrapped with jQuery(fn) call
		/// </summary>
		public static string OnDomReady(string script)
		{
			return string.Format(js.JQueryOnDomReadyTemplate, script);
		}
		/// <summary>
		/// Window index counter, shared by all callers because it is static; it cycles from 1 to
		/// MaxWindowsCount.
		/// </summary>
		private const int MaxWindowsCount = 1000;
		private static int windowIndex = 0;

		#region Message Box
		/// <summary>
		/// Increments before returning. The first call yields 1, the thousandth 1000, and the next
		/// wraps back to 1, so consecutive registrations get different script names within each
		/// cycle of 1000.
		/// </summary>
		private static int GetWindowIndex()
		{
			windowIndex++;
			if (windowIndex > MaxWindowsCount)
				windowIndex = 1;
			return windowIndex;
		}

		/// <summary>
		/// Uses args.messageType as it already is, Notification by default, unlike the overloads
		/// that take a message type.
		/// </summary>
		public static string ShowMessage(string selector, string topElement, JQueryMessageArgs args, string message)
		{
			return OnDomReady(string.Format(js.JQueryShowMessageTemplate, selector, topElement, jsSerializer.Serialize(args), message));
		}
		/// <summary>
		/// Each message registration takes a fresh window index, so two messages shown in one
		/// request are registered under different names.
		/// </summary>
		public static void ShowMessage(IScriptManager scriptManager, string selector, string topElement, JQueryMessageArgs args, string message)
		{
			scriptManager.RegisterStartUpScript(js.JQueryShowMessageScriptName + GetWindowIndex(), ShowMessage(selector, topElement, args, message));
		}
		public static void ShowMessage(IScriptManager scriptManager, string selector, JQueryMessageArgs args, string message)
		{
			ShowMessage(scriptManager, selector, js.Null, args, message);
		}

		public static string ShowMessage(string messageType, string selector, string topElement, JQueryMessageArgs args, string message)
		{
			return OnDomReady(GenerateShowMessageScript(messageType, selector, topElement, args, message));
		}
		/// <summary>
		/// Sets messageType on the passed args, and the change stays on that object after the call.
		/// The script is returned without the DOM-ready wrapper.
		/// </summary>
		public static string GenerateShowMessageScript(string messageType, string selector, string topElement, JQueryMessageArgs args, string message)
		{
			args.messageType = messageType;
			return string.Format(js.JQueryShowMessageTemplate, selector, topElement, jsSerializer.Serialize(args), message);
		}

		/// <summary>
		/// The notification and error variants only fix the message type and pass js.Null when no
		/// top element is given.
		/// </summary>
		public static string ShowNotificationMessage(string selector, string topElement, JQueryMessageArgs args, string message)
		{
			return ShowMessage(JQueryMessageArgs.Notification, selector, topElement, args, message);
		}
		public static string GenerateShowNotificationMessageScript(string selector, string topElement, JQueryMessageArgs args, string message)
		{
			return GenerateShowMessageScript(JQueryMessageArgs.Notification, selector, topElement, args, message);
		}
		public static string ShowNotificationMessage(string selector, JQueryMessageArgs args, string message)
		{
			return ShowNotificationMessage(selector, js.Null, args, message);
		}
		public static string GenerateShowNotificationMessageScript(string selector, JQueryMessageArgs args, string message)
		{
			return GenerateShowNotificationMessageScript(selector, js.Null, args, message);
		}
		public static void ShowNotificationMessage(IScriptManager scriptManager, string selector, string topElement, JQueryMessageArgs args, string message)
		{
			scriptManager.RegisterStartUpScript(js.JQueryShowMessageScriptName + GetWindowIndex(), ShowNotificationMessage(selector, topElement, args, message));
		}
		public static void ShowNotificationMessage(IScriptManager scriptManager, string selector, JQueryMessageArgs args, string message)
		{
			ShowNotificationMessage(scriptManager, selector, js.Null, args, message);
		}

		public static string ShowErrorMessage(string selector, string topElement, JQueryMessageArgs args, string message)
		{
			return ShowMessage(JQueryMessageArgs.Error, selector, topElement, args, message);
		}
		public static string ShowErrorMessage(string selector, JQueryMessageArgs args, string message)
		{
			return ShowErrorMessage(selector, js.Null, args, message);
		}
		public static void ShowErrorMessage(IScriptManager scriptManager, string selector, string topElement, JQueryMessageArgs args, string message)
		{
			scriptManager.RegisterStartUpScript(js.JQueryShowMessageScriptName + GetWindowIndex(), ShowErrorMessage(selector, topElement, args, message));
		}
		public static void ShowErrorMessage(IScriptManager scriptManager, string selector, JQueryMessageArgs args, string message)
		{
			ShowErrorMessage(scriptManager, selector, js.Null, args, message);
		}

		/// <summary>
		/// The template is formatted as configured; the window index belongs only in a script
		/// name. The error list is serialized to a JSON array.
		/// </summary>
		public static string ShowErrorMessage(string selector, string topElement, JQueryMessageArgs args, string[] errorMessages)
		{
			args.messageType = JQueryMessageArgs.Error;
			return OnDomReady(string.Format(js.JQueryShowErrorMessageTemplate, selector, topElement, jsSerializer.Serialize(args), jsSerializer.Serialize(errorMessages)));
		}
		public static string ShowErrorMessage(string selector, JQueryMessageArgs args, string[] errorMessages)
		{
			args.messageType = JQueryMessageArgs.Error;
			return ShowErrorMessage(selector, js.Null, args, errorMessages);
		}
		public static void ShowErrorMessage(IScriptManager scriptManager, string selector, string topElement, JQueryMessageArgs args, string[] errorMessages)
		{
			args.messageType = JQueryMessageArgs.Error;
			scriptManager.RegisterStartUpScript(js.JQueryShowMessageScriptName + GetWindowIndex(), ShowErrorMessage(selector, topElement, args, errorMessages));
		}
		public static void ShowErrorMessage(IScriptManager scriptManager, string selector, JQueryMessageArgs args, string[] errorMessages)
		{
			ShowErrorMessage(scriptManager, selector, js.Null, args, errorMessages);
		}

		#endregion
		#region Collapsable Box

		/// <summary>
		/// Fills six template slots: selector, collapsable area, controller, controller text, state
		/// field and the JSON of options, whose defaults come from JQueryCollapsableBoxArgs.
		/// </summary>
		public static string CollapsableBlock(string selector, string collapsableArea, string controller, string controllerText, string stateField, JQueryCollapsableBoxArgs options)
		{
			return OnDomReady(string.Format(js.JQueryCollapsableBlockScriptTemplate, selector, collapsableArea, controller, controllerText, stateField, jsSerializer.Serialize(options)));
		}

		/// <summary>
		/// The script name is derived from the selector alone, so registering the same selector
		/// twice gives the same name.
		/// </summary>
		public static void CollapsableBlock(IScriptManager scriptManager, string selector, string collapsableArea, string controller, string controllerText, string stateField, JQueryCollapsableBoxArgs options)
		{
			string script = CollapsableBlock(selector, collapsableArea, controller, controllerText, stateField, options);
			scriptManager.RegisterStartUpScript(string.Format(js.JQueryCollapsableBlockScriptNameTemplate, selector), script);
		}
		#endregion

		/// <summary>
		/// Fills the template with the selector and the two UrlBuilder URLs, then wraps it to run
		/// on DOM ready.
		/// </summary>
		public static string ForgotPassword(string selector)
		{
			return OnDomReady(string.Format(js.JQueryForgotPasswordTemplate, selector, UrlBuilder.ForgotPasswordTemplateUrl, UrlBuilder.ForgotPasswordServiceUrl));
		}
	}
}
