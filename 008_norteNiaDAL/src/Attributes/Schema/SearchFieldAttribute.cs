/*
 * Marker attribute for properties, carrying no data of its own.
 */
using System;

namespace norteNia.DAL.Attributes.Schema
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SearchFieldAttribute : Attribute
    {
        public SearchFieldAttribute()
        {
        }
    }
}
