/*
 * A drop-down for filtering by attribute value that can be chained to a ParentList, so its choices
 * follow the parent's selection. An optional "any" entry is tracked by AnyValueSelected. With
 * UseHttpService on (the default), a child list registers a jQuery cascadeSelect script that
 * refills it from the attribute values service. With it off, DataBindWithParentList binds on the
 * server from the parent's value. On postback, LoadPostData first rebuilds the items from
 * AttributeValuesStorage so the posted value can be matched. It then resolves
 * SelectedAttibuteValue and the any flag.
 */
using System.Text;
using System.Web;
using System.Web.UI;

using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

using Core.DBO.Entity.Attributes;
using Core.DBO.Service.Attributes;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Utility.JSHelpers;
using System.Collections.Specialized;
using System.Web.UI.WebControls;

namespace Core.Web.Objects.Controls
{
	public class AttributeValuesFilterList : DropDownList
	{
		#region Constants

		/// <summary>
		/// The option value of the "any" entry. Comparing the posted SelectedValue with it sets
		/// AnyValueSelected.
		/// </summary>
		private const string anyValueKey = "any";

		#endregion

		#region Variables

		/// <summary>
		/// Format for the default item text; {0} receives the HTML-encoded attribute name.
		/// </summary>
		private string headerTemplate = Config<Constants.Constants>.Current.AdvancedFiltersHeaderTemplate;

		private bool useHttpService = true;

		private bool anyValueSelected;

		#endregion

		#region Properties

		public AttributeValuesFilterList ParentList { get; set; }

		public Attribute Attribute { get; set; }

		public AttributeValue SelectedAttibuteValue { get; set; }

		public string HeaderTemplate
		{
			get
			{
				return this.headerTemplate;
			}
			set
			{
				this.headerTemplate = value;
			}
		}

		public bool UseHttpService
		{
			get
			{
				return this.useHttpService;
			}
			set
			{
				this.useHttpService = value;
			}
		}

		public override bool Enabled
		{
			get
			{
				bool enabled;

				// In service mode the base flag decides. Otherwise a root list is always enabled.
				// A child list is enabled when the parent has "any" enabled and selected, or when
				// the parent holds an AttributeValue and this list has an Attribute.
				if (UseHttpService)
				{
					enabled = base.Enabled;
				}
				else
				{
					if (this.ParentList == null)
					{
						enabled = true;
					}
					else
					{
						if (this.ParentList.AnyAttributeValueEnabled && this.ParentList.AnyValueSelected)
						{
							enabled = true;
						}
						else
						{
							AttributeValue attributeValue = this.ParentList.PropertyValue as AttributeValue;
							enabled = (attributeValue != null && Attribute != null);
						}
					}
				}

				return enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		public bool AnyAttributeValueEnabled { get; set; }

		public bool AnyValueSelected
		{
			get
			{
				return this.anyValueSelected;
			}
			set
			{
				// The selection changes only on a transition: going from true to false clears it,
				// and going from false to true selects the any entry. Setting the same value again
				// leaves the selection as it is.
				if (this.anyValueSelected)
				{
					if (!value)
					{
						this.SelectedValue = string.Empty;
					}
				}
				else
				{
					if (value)
					{
						this.SelectedValue = anyValueKey;
					}
				}

				anyValueSelected = value;
			}
		}

		public override string DefaultItemText
		{
			get
			{
				string defaultItemText;

				// When an Attribute is set, the header template wins and a value given to the
				// setter is not returned.
				if (Attribute != null)
				{
					defaultItemText = string.Format(HeaderTemplate, HttpUtility.HtmlEncode(Attribute.Name));
				}
				else
				{
					defaultItemText = base.DefaultItemText;
				}

				return defaultItemText;
			}
			set
			{
				base.DefaultItemText = value;
			}
		}

		#endregion

		#region Events Handlers

		protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			if (Attribute != null)
			{
				// Items are rebuilt before the base class loads the posted data, in the order
				// default, any, then the stored values for this attribute, so a posted value among
				// them can be matched.
				if ((Attribute.AttributeID != null) && AttributeValuesStorage.Instance.DynamicValues.ContainsKey(Attribute.AttributeID))
				{
					this.Items.Clear();
					AddDefaultItem();
					AddAnyItem();

					foreach (AttributeValue attributeValue in AttributeValuesStorage.Instance.DynamicValues[Attribute.AttributeID])
					{
						this.Items.Add(new ListItem(attributeValue.Value, attributeValue.AttributeValueID.ToString()));
					}
				}
			}

			bool result = base.LoadPostData(postDataKey, postCollection);

			SelectedAttibuteValue = PropertyValue as AttributeValue;

			// AnyValueSelected is recomputed only when no AttributeValue was resolved; otherwise
			// it keeps its earlier state.
			if (SelectedAttibuteValue == null)
			{
				AnyValueSelected = (this.SelectedValue == anyValueKey);
			}

			return result;
		}

		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);

			// Factory is set after base initialization, and the script files are referenced for
			// every list, root or child.
			this.Factory = Factory<AttributeValue>.Current;
			AddScriptReferences();
		}

		public override void DataBind()
		{
			// A root list is filtered by its own Attribute and bound, then the any entry is
			// inserted. Child lists go through DataBindWithParentList instead.
			if (this.ParentList == null)
			{
				if (Attribute != null)
				{
					TextField = "Value";
					Condition = Expression.Equal("AttributeID", Attribute.AttributeID);

					if (UseHttpService)
					{
						this.PropertyValue = this.SelectedAttibuteValue;
					}
				}

				base.DataBind();
				DataBindAnyAttributeValue();
				return;
			}

			DataBindWithParentList();
		}

		private void DataBindWithParentList()
		{
			AttributeValue parentAttributeValue = this.ParentList.PropertyValue as AttributeValue;

			if ((Attribute != null && parentAttributeValue != null) || (this.ParentList.AnyAttributeValueEnabled && this.ParentList.AnyValueSelected))
			{
				TextField = "Value";

				// When the parent is on "any", Condition is left as it was, so the values are not
				// narrowed by a parent value.
				if (!(this.ParentList.AnyAttributeValueEnabled && this.ParentList.AnyValueSelected))
				{
					Condition = AttributeValueService.Instance.GetAttributeValuesCriterion(Attribute, parentAttributeValue);
				}

				if (UseHttpService)
				{
					this.PropertyValue = this.SelectedAttibuteValue;
				}

				base.DataBind();

				DataBindAnyAttributeValue();
			}
			else
			{
				// When the parent has no usable selection, only the placeholder entries are added.
				// Items are cleared first only in server mode.
				if (!UseHttpService)
				{
					this.Items.Clear();
				}

				this.AddDefaultItem();
				this.AddAnyItem();
			}
		}

		protected override void OnPreRender(System.EventArgs e)
		{
			base.OnPreRender(e);

			// Only child lists in service mode get the cascade script.
			if (this.ParentList == null)
			{
				return;
			}

			if (UseHttpService)
			{
				RegisterScripts(BuildInitializationScript());
			}
		}

		#endregion

		#region Private Methods

		private void AddScriptReferences()
		{
			AddScriptReference(Config<JSConstants>.Current.JQuerySelectBoxesScriptKey, BaseApplication.ApplicationPath + Config<JSConstants>.Current.JQuerySelectBoxesScriptPath);
			AddScriptReference(Config<JSConstants>.Current.JQueryCascadeSelectsScriptKey, BaseApplication.ApplicationPath + Config<JSConstants>.Current.JQueryCascadeSelectsScriptPath);
		}

		private void AddScriptReference(string key, string scriptPath)
		{
			ScriptManager scriptManager = ScriptManager.GetCurrent(this.Page);

			// With a ScriptManager on the page, the reference goes through it. Otherwise
			// ClientScript includes the file once per key, so several lists sharing a key add it
			// only once.
			if (scriptManager != null)
			{
				scriptManager.Scripts.Add(new ScriptReference(scriptPath));
			}
			else
			{
				this.Page.ClientScript.RegisterClientScriptInclude(key, scriptPath);
			}
		}

		private string BuildInitializationScript()
		{
			StringBuilder script = new StringBuilder();

			// Example with Attribute ID 7 and a default item: the options object gets serviceUrl,
			// parent, postParams {attributeID: 7}, defaultItemText and defaultItemValue. Each
			// later part starts with its own comma.
			script.AppendFormat("$('{0}').cascadeSelect({{", JSHelper.IdSelector(this.ClientID));
			script.AppendFormat("serviceUrl: '{0}',", UrlBuilder.AttributeValuesServiceUrl);
			script.AppendFormat("parent: '{0}'", JSHelper.IdSelector(this.ParentList.ClientID));

			if (Attribute != null)
			{
				script.Append(", postParams: {");
				script.AppendFormat("attributeID: {0}", Attribute.AttributeID);
				script.Append("}");
			}

			if (this.DefaultItemEnabled)
			{
				script.AppendFormat(", defaultItemText: '{0}',", DefaultItemText);
				script.AppendFormat("defaultItemValue: '{0}'", DefaultItemValue);
			}

			script.Append("});");

			return script.ToString();
		}

		private void RegisterScripts(string initializationScript)
		{
			if (ScriptManager.GetCurrent(this.Page) != null)
			{
				// The key is ClientID plus the Initialization suffix, so each list registers its
				// script once. The ScriptManager path is used when present, so the script also
				// runs after partial postbacks.
				ScriptManager.RegisterStartupScript(this, typeof(AttributeValuesFilterList), this.ClientID + Config<norteNia.Controls.Constants.JSConstants>.Current.Initialization, initializationScript, true);
			}
			else
			{
				this.Page.ClientScript.RegisterStartupScript(typeof(AttributeValuesFilterList), this.ClientID + Config<norteNia.Controls.Constants.JSConstants>.Current.Initialization, initializationScript, true);
			}
		}

		private void AddDefaultItem()
		{
			if (this.DefaultItemEnabled)
			{
				this.Items.Add(new ListItem(this.DefaultItemText, this.DefaultItemValue));
			}
		}

		private void AddAnyItem()
		{
			if (AnyAttributeValueEnabled)
			{
				this.Items.Add(new ListItem(Config<UI>.Current.AnyAttributeValueText, anyValueKey));
			}
		}

		private void DataBindAnyAttributeValue()
		{
			if (!AnyAttributeValueEnabled)
			{
				return;
			}

			// The any entry is inserted after base.DataBind has filled the items. Index 1 keeps it
			// right after the default item, for example [default, any, values...].
			if (this.DefaultItemEnabled)
			{
				this.Items.Insert(1, new ListItem(Config<UI>.Current.AnyAttributeValueText, anyValueKey));
			}
			else
			{
				this.Items.Insert(0, new ListItem(Config<UI>.Current.AnyAttributeValueText, anyValueKey));
			}

			if (AnyValueSelected)
			{
				this.SelectedValue = anyValueKey;
			}
		}

		#endregion
	}
}
