/*
 * Shows an attribute and, on load, fills its value list and sets that list's heading from the
 * attribute config.
 */
namespace Core.Web.Admin.Controls.Viewer {
	using System;

	using Core.DBO.Config.Attributes;
	using Core.DBO.Entity.Attributes;
	using Core.Web.Admin.Controls.CollectionLabels;

	using norteNia.Core.Config.Constants;

	using Attribute = Core.DBO.Entity.Attributes.Attribute;

	public partial class AttributeViewer : Core.Web.Objects.Controls.BeanViewerControl<Attribute> {
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			// Data is fetched on every load, including postbacks.
			this.AttributeValues.RetrieveData();
			this.AttributeValuesFieldsView.Text = Config<AttributeConfig>.Current.AttributeValues;
		}
	}
}
