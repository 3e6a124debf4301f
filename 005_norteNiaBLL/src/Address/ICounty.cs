/*
 * Declares two business entities keyed by int: a country with a name and a code, and a county
 * linked to its country.
 */
using norteNia.Core.Model;
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Address
{
    public interface ICountry : IBusinessObject, IEntity<int>
    {
        string Name { get;set;}
        string Code { get;set;}
    }

    public interface ICounty : IBusinessObject, IEntity<int>
    {
        string Name { get; set; }
        ICountry Country { get; set; }
    }
}
