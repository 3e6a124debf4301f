/*
 * Orders key/value pairs by their values alone and ignores keys. Setting Reverse gives descending
 * order.
 */
using System;
using System.Collections.Generic;

namespace norteNia.Core.Utilities {
	public class KeyValuePairComparer<K, V>: Comparer<KeyValuePair<K, V>> where V: IComparable {
		public bool Reverse { get; set; }

		public KeyValuePairComparer() { }

		public KeyValuePairComparer( bool reverse ) {
			Reverse = reverse;
		}

		public override int Compare( KeyValuePair<K, V> x, KeyValuePair<K, V> y ) {
			int res;
			if( !Reverse ) {
				res = x.Value.CompareTo( y.Value );
			} else {
				// Swapping the operands, rather than negating the result, avoids overflow when
				// CompareTo returns int.MinValue.
				res = y.Value.CompareTo( x.Value );
			}
			return res;
		}
	}
}
