/*
 * Compares IComparable values in natural order, or in descending order when Reverse is set.
 */
using System;
using System.Collections.Generic;

namespace norteNia.Core.Utilities {
	public class ReversableComparer<T> : Comparer<T> where T : IComparable
	{
		private bool reverse;

		public bool Reverse {
			get {
				return this.reverse;
			}
			set {
				this.reverse = value;
			}
		}
		

        public ReversableComparer()
		{
		}

		public ReversableComparer( bool reverse)
		{
			this.reverse = reverse;
		}

		/// <summary>
		/// In ascending mode a null x throws; when reversed, a null y throws.
		/// </summary>
		public override int Compare(T x, T y) {
			if (!reverse)
				return x.CompareTo(y);
			else
				return y.CompareTo(x);
		}
	}
}
