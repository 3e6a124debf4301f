using System;
using System.Collections.Generic;
using norteNia.Controls.Filters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Model;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.DBO.Static;
using Core.Web.Objects.Controls.ProductFilters;
using norteNia.Core.Config.Constants;
using norteNia.Core.Model;
using norteNia.Core.Utilities;
using norteNia.Controls.Constants;
using norteNia.DAL.Queries.Expressions;
using norteNia.Controls;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Inputs;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for ProductListing.
	/// </summary>
	public class ProductListing : Objects.Controls.CoreListingControl<Product>
	{
		#region Filter Controls

		protected Objects.Controls.FilterTextBox SearchBox;
		protected Objects.Controls.FilterDropDownList ModelTypeFilter;
		protected Objects.Controls.FilterDropDownList ManufacturerFilter;
		protected Objects.Controls.FilterDropDownList SupplierFilter;
		protected CategoryFilter CategoryFilter;

		#endregion

		public bool ShowAllProductTypes { get; set; }

		/// <summary>
		/// handles the OnInit event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// With only one product type enabled for the user, the Type column carries no
			// information, so it is dropped.
			if (ProductTypeService.Instance.GetUserEnabledTypesCount() == 1)
			{
				HideTypeColumn();
			}
			
			// Unless all types are requested, only products of types the user is enabled for are
			// listed. ShowAllProductTypes must be set before OnInit, for example in markup.
			if (ShowAllProductTypes == false)
			{
				base.DefaultCondition = ProductService.Instance.BuildUserEnabledProductsCondition();
			}
			
			ModelTypeFilter.Factory = Factory<ProductType>.Current;
			// The type dropdown offers only the types the user is enabled for, matching the
			// product condition above.
			ModelTypeFilter.Condition = ProductTypeService.Instance.GetUserEnabledTypesCondition();
			ModelTypeFilter.TextField = "Name";

			ManufacturerFilter.Factory = Factory<Manufacturer>.Current;
			ManufacturerFilter.TextField = "Title";

			SupplierFilter.Factory = Factory<Supplier>.Current;
			SupplierFilter.TextField = "Title";

			// Attribute filters are added only when attributes are enabled and listing filtering
			// by attributes is switched on.
			if (SiteOptionsCollection.Instance.IsProductAttributesEnabled &&
						SiteOptionsCollection.Instance.CheckOption(SiteOptions.ShowAttributeFiltersOnProductListing))
			{
				AddAttributeValuesFilters();
			}
		}
		#region Methods for building up dynamic filters for Attribute Values
		/// <summary>
		/// Adds the Filters for each existent Attribute Value 
		/// </summary>
		private void AddAttributeValuesFilters()
		{
			// The list is read, extended and assigned back, so the setter runs and the new filters
			// get registered.
			List<IFilterControl> filterControls = Filters.Filters;
			filterControls.AddRange(BuildAttributeValueFilters());
			Filters.Filters = filterControls;
		}
		/// <summary>
		/// Builds the dynamic filters used for the tier structure of Attribute Values
		/// </summary>
		/// <returns></returns>
		private static List<IFilterControl> BuildAttributeValueFilters()
		{
			Tree<Attribute> attributeTree = BuildAttributeTree();
			var attributeFilters = new List<IFilterControl>();
			// A null parent means top-level attributes have no parent filter.
			BuildValueFiltersLevel(attributeTree.Root, attributeFilters, null);

			return attributeFilters;
		}
		/// <summary>
		/// Builds the tree structure of attributes
		/// </summary>
		/// <returns>The tree structure of existent attributes</returns>
		private static Tree<Attribute> BuildAttributeTree()
		{
			// The tree links each attribute to its parent through ParentAttribute.AttributeID.
			var attributeTree = new Tree<Attribute>{
					PrimaryPropertyName = "AttributeID",
					RelatedPropertyName = "ParentAttribute.AttributeID"
			};
			attributeTree.BuildTree(null);
			return attributeTree;
		}
		/// <summary>
		/// Recursive method which adds filters for each level of the tier structure
		/// </summary>
		/// <param name="node">The current tree node</param>
		/// <param name="attributeFilters">The list of existent attribute filters</param>
		/// <param name="parentList">The parent list whose value contains this list`s value</param>
		private static void BuildValueFiltersLevel(TreeNode<Attribute> node, ICollection<IFilterControl> attributeFilters, DropDownList parentList)
		{
			// Leaf nodes have no children and end the recursion.
			if (node.Childs == null)
				return;
			foreach (var child in node.Childs)
			{
				// The ID comes from the running count, so IDs are unique and follow depth-first
				// order: ValuesList0, then the first child ValuesList1, and so on.
				var listPosition = attributeFilters.Count;

				var filter = new AttributeValuesFilter
				{
					Title = TextUtility.CutText(child.Value.Name),
					Attribute = child.Value,
					ID = "ValuesList" + listPosition,
					ParentList = parentList,
					AutoPostBack = true

				};
				filter.Template.IsForceDataBind = true;
				attributeFilters.Add(filter);
				BuildValueFiltersLevel(child, attributeFilters, filter);
			}
		}
		#endregion

		private void HideTypeColumn()
		{
			// This relies on column 1 being Name and column 2 being Type in the markup. The name
			// column takes the hidden column's width.
			Grid.Columns[2].Visible = false;
			Grid.Columns[1].Width += Grid.Columns[2].Width; //make the name wider since we now drop the Type column
		}
	}
}
