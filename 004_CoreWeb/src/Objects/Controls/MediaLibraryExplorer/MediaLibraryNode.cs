using System.Collections.Generic;

using Core.DBO.Entity.Media;

namespace Core.Web.Objects.Controls.MediaLibraryExplorer
{
	/// <summary>
	/// This class represents a node specialized for media categories files arranging into tree.
	/// </summary>
	public class MediaLibraryNode
	{
		/// <summary>
		/// Starts empty, so leaf nodes never have a null Children list.
		/// </summary>
		private List<MediaLibraryNode> children = new List<MediaLibraryNode>();

		public MediaLibraryNode()
		{ }

		public MediaLibraryNode(MediaCategory category)
		{
			Category = category;
		}
		public MediaLibraryNode(MediaFile file)
		{
			File = file;
		}

		/// <summary>
		/// Gets or sets the parent node.
		/// </summary>
		public MediaLibraryNode Parent { get; set; }

		/// <summary>
		/// Gets or sets the collection of node that have this node as parent, e.g., for category will return subcategories and files.
		/// </summary>
		public List<MediaLibraryNode> Children
		{
			get { return children; }
			set { children = value; }
		}

		/// <summary>
		/// Gets or sets the category.
		/// </summary>
		public MediaCategory Category { get; set; }

		/// <summary>
		/// Gets or sets the file.
		/// </summary>
		public MediaFile File { get; set; }

		/// <summary>
		/// Gets a value indicating whether this node is category node.
		/// </summary>
		public bool IsCategoryNode
		{
			// A node with neither category nor file, such as the root, reports false here.
			get { return Category != null; }
		}

		/// <summary>
		/// Gets or sets the ID of the node. Should be copare to id of the category or file.
		/// </summary>
		public int ID { get; set; }
	}
}
