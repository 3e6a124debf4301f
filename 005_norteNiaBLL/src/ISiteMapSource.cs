/*
 * Supplies a page type identifier and a list of nullable string and date pairs for the site map.
 */
using System;
using System.Collections.Generic;

namespace norteNia.BLL
{
    public interface ISiteMapSource
    {
        int PageTypeID { get;}
        List<KeyValuePair<string, DateTime>?> PageList { get;}
    }
}
