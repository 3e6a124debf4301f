/*
 * Business entity keyed by int for a town, linked to its county, which links on to its country.
 */
using norteNia.Core.Model;
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Address
{
    public interface ITown : IBusinessObject, IEntity<int>
    {
        string Name { get; set; }
        ICounty County { get; set; }
    }
}
