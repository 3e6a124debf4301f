/*
 * Fills a string-keyed dictionary from an object's properties, read by name and value through
 * TypeDescriptor. Null input and the listed primitive types add nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Wintellect.PowerCollections;

namespace norteNia.Core.Utilities {
	public class ValuesDictionary: Dictionary<string,object> {
		/// <summary>
		/// Boxing an int? yields an int, so the nullable entries never match GetType.
		/// </summary>
		private static readonly Set<Type> primitives;
		static ValuesDictionary() {
			Set<Type> prims = new Set<Type>();
			prims.Add( typeof( int ) );
			prims.Add( typeof( int? ) );
			prims.Add( typeof( bool ) );
			prims.Add( typeof( bool? ) );
			prims.Add( typeof( short ) );
			prims.Add( typeof( short? ) );
			prims.Add( typeof( long ) );
			prims.Add( typeof( long? ) );
			prims.Add( typeof( decimal ) );
			prims.Add( typeof( decimal? ) );
			prims.Add( typeof( double ) );
			prims.Add( typeof( double? ) );
			prims.Add( typeof( float ) );
			prims.Add( typeof( float? ) );
			prims.Add( typeof( string ) );
			primitives = prims;
		}

		public ValuesDictionary() : base() { }

		public ValuesDictionary( object values ) : this() {
			AddValues( values );
		}

		public void AddValues(object values) {
			if (values!=null) {
				if (!primitives.Contains(values.GetType())) {
					// Add throws on an existing key, so repeating a property name fails.
					foreach(PropertyDescriptor descriptor in TypeDescriptor.GetProperties(values)) {
						object val = descriptor.GetValue(values);
						this.Add(descriptor.Name, val);
					}
				}
			}
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append( "[" );
			bool first = true;
			foreach( KeyValuePair<string, object> pair in this ) {
				// The separator goes before every entry but the first. For a=1 and b=2 this gives
				// ["a" => 1, newline, "b" => 2].
				if( !first ) {
					sb.AppendLine( "," );
				} else {
					first = false;
				}
				sb.AppendFormat( "\"{0}\" => {1}", pair.Key, pair.Value );
			}
			sb.Append( "]" );
			return sb.ToString();
		}
	}
}
