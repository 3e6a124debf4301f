/*
 * Orders tree nodes by the text form of one property of their values, which Tree uses to keep
 * siblings sorted after a move.
 */
using System;
using System.Collections.Generic;
using norteNia.Core.Model;
using norteNia.DAL.BusinessObjects;

namespace norteNia.DAL.Model
{
    public class TreeNodeComparer<T> : Comparer<TreeNode<T>> where T : class, IBusinessObject
    {
        private string propertyName;

        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        public TreeNodeComparer(string propertyName)
        {
            this.propertyName = propertyName;
        }

        public override int Compare(TreeNode<T> x, TreeNode<T> y)
        {
            // An empty property name makes every pair of nodes compare as equal.
            if (String.IsNullOrEmpty(propertyName) || (x == null && y == null)) { return 0; }
            // A null node sorts after anything.
            if (x == null) { return 1; }
            if (y == null) { return -1; }

            object valueX, valueY;

            valueX = x.Value.GetProperty(propertyName);
            valueY = y.Value.GetProperty(propertyName);

            // Missing property values compare as empty strings, and the comparison is
            // culture-aware text comparison, so numbers sort as text: "10" comes before "9".
            return (valueX == null ? String.Empty : valueX.ToString()).CompareTo(valueY == null ? String.Empty : valueY.ToString());
        }
    }
}
