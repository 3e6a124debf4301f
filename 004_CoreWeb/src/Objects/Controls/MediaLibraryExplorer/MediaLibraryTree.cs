using System.Collections.Generic;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Core.DBO.Entity.Media;
using Core.DBO.Service.Media;

namespace Core.Web.Objects.Controls.MediaLibraryExplorer
{
	/// <summary>
	/// Represents a tree organized from media categories.
	/// </summary>
	public class MediaLibraryTree
	{
		private MediaLibraryNode root;
		private string relatedPropertyName = string.Empty;
		private List<MediaFile> files = new List<MediaFile>();

		/// <summary>
		/// Gets or sets the root node of the tree.
		/// </summary>
		public MediaLibraryNode Root
		{
			get
			{
				if (root == null)
					root = new MediaLibraryNode { ID = 0 };

				return root;
			}
			set
			{
				root = value;
			}
		}

		/// <summary>
		/// Gets or sets a related field name, e.g. field name in curriculum for which selected the image.
		/// </summary>
		public string RelatedPropertyName
		{
			get { return relatedPropertyName; }
			set { relatedPropertyName = value; }
		}

		/// <summary>
		/// Gets or sets an order.
		/// </summary>
		public IOrderExpression Order { get; set; }

		/// <summary>
		/// Gets collection of files, that was added into tree.
		/// </summary>
		public List<MediaFile> Files
		{
			get { return files; }
		}

		/// <summary>
		/// Builds the tree hierarchy.
		/// </summary>
		public void BuildTree()
		{
			// IDs are handed out depth-first: each category, then its subtree, then the files at
			// that level.
			BuildNode(Root, 1);
		}

		/// <summary>
		/// Finds tree node by itd comparing with another media category or file id.
		/// </summary>
		/// <param name="id">An id of the media file or media category.</param>
		/// <returns>Tree node with file or category with specified id.</returns>
		public MediaLibraryNode FindTreeNode(int id)
		{
			return FindTreeNode(id, Root);
		}

		/// <summary>
		/// Gets or sets the count of the child nodes of the root node.
		/// </summary>
		public int Count
		{
			get { return Root.Children.Count; }
			// The setter ignores the value; Count always reflects the root's children.
			set { }
		}

		/// <summary>
		/// Gets or sets the filter which should be applied when files are added into tree.
		/// </summary>
		public MediaFileFilter Filter { get; set; }

		/// <summary>
		/// Gets or sets the condition which should be applied when files are added into tree.
		/// </summary>
		public ICriterion Condition { get; set; }

		private int BuildNode(MediaLibraryNode node, int firstAvailableID)
		{
			List<MediaLibraryNode> childNodes = new List<MediaLibraryNode>();

			ICriterion criterion = BuildCategoriesCriterion(node.Category);

			// The root passes a null category, so the service's condition decides which categories
			// count as top level.
			List<MediaCategory> items = Factory<MediaCategory>.Current.GetItems(criterion, Order);

			foreach (MediaCategory category in items)
			{
				MediaLibraryNode categoryNode = new MediaLibraryNode()
				{
					Parent = node,
					Category = category,
					ID = firstAvailableID
				};

				firstAvailableID++;

				// Recursion returns the next free ID, keeping IDs unique across the whole tree.
				firstAvailableID = BuildNode(categoryNode, firstAvailableID);

				childNodes.Add(categoryNode);
			}

			List<MediaFile> mediaFiles = Factory<MediaFile>.Current.GetItems(BuildFilesCriterion(node.Category), Order);

			// Every file added at any level is also collected in Files, in build order.
			files.AddRange(mediaFiles);

			foreach (MediaFile mediaFile in mediaFiles)
			{
				MediaLibraryNode fileNode = new MediaLibraryNode()
				{
					Parent = node,
					File = mediaFile,
					ID = firstAvailableID
				};

				firstAvailableID++;

				childNodes.Add(fileNode);
			}

			node.Children = childNodes;

			return firstAvailableID;
		}

		private ICriterion BuildCategoriesCriterion(MediaCategory category)
		{
			ICriterion condition = MediaCategoryService.Instance.BuildSubCategoriesCondition(category);

			return condition;
		}

		private ICriterion BuildFilesCriterion(MediaCategory category)
		{
			ICriterion condition = MediaFileService.Instance.BuildFilesCondition(category);

			// Filter and Condition only narrow files; categories are always listed, even when
			// empty.
			if (Filter != null)
				condition = condition != null ? Expression.And(condition, Filter.Condition) : Filter.Condition;

			if (Condition != null)
				condition = condition != null ? condition.And(Condition) : Condition;

			return condition;
		}

		private static MediaLibraryNode FindTreeNode(int currentId, MediaLibraryNode parent)
		{
			foreach (MediaLibraryNode node in parent.Children)
			{
				if (node.ID == currentId)
					return node;

				// Depth-first search; the first node with a matching ID is returned, and the root
				// itself is never matched.
				MediaLibraryNode result = FindTreeNode(currentId, node);
				if (result != null)
				{
					if (result.File != null || result.Category != null)
						if (result.ID == currentId)
							return result;
				}
			}
			return null;
		}

		private List<int> DeleteNode(MediaLibraryNode current)
		{
			List<int> result = new List<int>();
			foreach (MediaLibraryNode node in current.Children)
				result.AddRange(DeleteNode(node));

			// Children's IDs come before the parent's, so the list runs bottom-up.
			result.Add(current.ID);
			current.Children.Clear();

			return result;
		}

		/// <summary>
		/// Deletes the tree node by its id.
		/// </summary>
		/// <param name="id">Id of media category or file.</param>
		/// <returns>A collection of ids that should be removed from the grid.</returns>
		public List<int> DeleteTreeNode(int id)
		{
			// An unknown id returns null here and the next call throws NullReferenceException.
			MediaLibraryNode node = FindTreeNode(id);
			List<int> result = DeleteNode(node);
			// The id is already in the list from DeleteNode, so it appears twice.
			result.Add(id);

			// Top-level nodes built by BuildTree have Root as Parent, so this branch covers nodes
			// without one.
			if (node.Parent == null)
				root.Children.Remove(node);
			else
				node.Parent.Children.Remove(node);

			return result;
		}
	}
}
