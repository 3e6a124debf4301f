/*
 * Common shape of a searchable item: ID, URL, title, short and full descriptions, image name and
 * an optional price.
 */
using System;

namespace Core.DBO.Entity
{

    public interface ISearchableItem
    {
        int ID{ get;set;}

        string Url{ get;set;}

        string Title{ get;set;}

        string ShortDescription{ get;set;}

        string Description{ get;set;}

        string ImageName{ get;set;}

        Nullable<decimal> Price{ get;set;}
    }
}
