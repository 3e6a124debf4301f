namespace Core.Web.Objects.Presentation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Core.DBO.Entity.Categories;

	using norteNia.DAL.BusinessObjects;
	using norteNia.Core.Model;

	using Wintellect.PowerCollections;

	/// <summary>
	/// Loads categories and walks their parent chains. Each parent is fetched by ID through the
	/// category factory, and a set of visited IDs detects cycles.
	/// </summary>
	public static class CategoryManager
	{
		public static Category GetByUrl(string id)
		{
			return Factory<Category>.Current.GetByID(id);
		}

		/// <summary>
		/// Returns ancestors nearest first. For example, C under B under A gives [B, A]. A null
		/// category, or one whose chain is cyclic, yields an empty list.
		/// </summary>
		public static List<Category> GetParentCategories(Category category)
		{
			List<Category> result = new List<Category>();

			if (category != null && !IsCyclic(category) && category.ParentCategory != null)
			{
				Category parentCategory;
				if (category.ParentCategory.CategoryID.HasValue)
				{
					parentCategory = Factory<Category>.Current.GetByID(category.ParentCategory.CategoryID);

					result.Add(parentCategory);
					// Each recursive call repeats the cycle check on the parent's own chain.
					result.AddRange(GetParentCategories(parentCategory));
				}
			}

			return result;
		}

		public static bool IsCyclic(Category category)
		{
			Set<int> nodes = new Set<int>();
			return CheckIsCyclic(category, nodes);
		}

		/// <summary>
		/// Returns true when an ID is visited twice and false on reaching a node without a
		/// ParentID. Nodes without an ID are never recorded.
		/// </summary>
		private static bool CheckIsCyclic(ITreeNode category, Set<int> nodes)
		{
			Category parentCategory;

			if (category.ID.HasValue)
			{
				if (nodes.Contains(category.ID.Value))
				{
					return true;
				}
			}
			if (!category.ParentID.HasValue)
			{
				return false;
			}
			else
			{
				if (category.ID.HasValue)
				{
					nodes.Add(category.ID.Value);
				}
				parentCategory = Factory<Category>.Current.GetByID(category.ParentID);
				return CheckIsCyclic(parentCategory, nodes);
			}
		}
	}
}
