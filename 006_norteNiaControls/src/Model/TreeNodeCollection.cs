/*
 * Orders tree nodes so that each parent precedes its children, and indexes them by ID. The
 * constructor records each node's parent, then makes repeated passes over the nodes. A node is
 * added once its parent is placed, its parent lies outside the collection, or its parent chain
 * loops; IsCyclic walks that recorded chain. Enumeration follows SortedNodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using norteNia.Core.Model;
using Wintellect.PowerCollections;

namespace norteNia.Controls.Model {
	public class TreeNodeCollection<TNode>:IEnumerable<TNode> where TNode:class,norteNia.Core.Model.ITreeNode {
		readonly List<TNode> sortedNodes;
		readonly Dictionary<int, TNode> dictionary;
		readonly Dictionary<int, int?> parents = new Dictionary<int, int?>();

		public List<TNode> SortedNodes
		{
			get { return sortedNodes; }
		}

		public Dictionary<int, TNode> Dictionary {
			get { return dictionary; }
		}

		public TreeNodeCollection(ICollection<TNode> nodes)
		{
			var idsSet = new Set<int>();
			foreach (var node in nodes)
			{
				// A null ID is stored as -1, and parents.Add throws if two nodes share an ID.
				int id = -1;
				if (node.ID != null)
					id = node.ID.Value;
				idsSet.Add(id);
				parents.Add(id, node.ParentID);
			}
			
			sortedNodes = new List<TNode>(nodes.Count);
			dictionary = new Dictionary<int, TNode>(nodes.Count);
			// E.g. nodes C(3, parent 2), B(2, parent 1), A(1, no parent) in that order: pass one
			// adds A, pass two adds B, pass three adds C.
			while (sortedNodes.Count < nodes.Count)
			{
				foreach (var node in nodes)
				{
					int id = -1;
					if (node.ID != null)
						id = node.ID.Value;
					if (dictionary.ContainsKey(id))
						continue;
					if (node.ParentID != null && !dictionary.ContainsKey(node.ParentID.Value) 
						&& !IsCyclic(id) 
						&& idsSet.Contains(node.ParentID.Value)
						)
						continue;
					dictionary.Add(id, node);
					sortedNodes.Add(node);
				}
			}
		}

		public bool IsCyclic(int ID)
		{
			var nodes = new Set<int>();
			return CheckIsCyclic(ID, nodes);
		}

		private bool CheckIsCyclic(int ID, Set<int> nodes)
		{
			// Meeting an ID again means the chain loops; a missing or null parent ends it as
			// acyclic.
			if (nodes.Contains(ID))
				return true; 
			int? parentId;
			if (!parents.TryGetValue(ID, out parentId) || parentId == null)
				return false;
			nodes.Add(ID);
			return CheckIsCyclic(parentId.Value, nodes);
		}

		public TNode this[int? ID] {
			get {
				// Null or unknown IDs give null.
				if (ID == null || !dictionary.ContainsKey(ID.Value))
					return default(TNode);
				return dictionary[ID.Value];
			}
		}

		#region IEnumerable<TNode> Members

		IEnumerator<TNode> IEnumerable<TNode>.GetEnumerator() {
			return SortedNodes.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator() {
			return ((IEnumerable<TNode>)this).GetEnumerator();
		}

		#endregion

	}
}
