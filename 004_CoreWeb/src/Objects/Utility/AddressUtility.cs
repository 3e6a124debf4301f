/*
 * Finds or creates the town, county and country an address names, matching each level by name.
 * GetOrCreateTown looks a town up by its own name together with its county's and country's names.
 * On a miss, CreateTown obtains the county, which in turn obtains the country, so missing levels
 * are saved from the top down. An empty name at any needed level ends the chain with null.
 */
using Core.DBO.Entity.Regions;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Address;

namespace Core.Web.Objects.Utility
{
    public class AddressUtility
    {
        public static ITown GetOrCreateTown(IAddress address)
        {
            // All three names must match, so a same-named town under another county or country is
            // not reused.
            ICriterion criterion = Expression.Equal("County.Country.Name", address.Country);
            criterion = criterion.And(Expression.Equal("County.Name", address.County));
            criterion = criterion.And(Expression.Equal("Name", address.Town));
            ITown town = Factory<Town>.Current.GetUniqueResult(criterion);
            if (town == null)
            {
                // Returns null if the address has no town name or no county could be obtained.
                town = CreateTown(address);
            }
            return town;
        }

        public static County GetOrCreateCounty(IAddress address)
        {
            ICriterion criterion = Expression.And(Expression.Equal("Name", address.County), Expression.Equal("Country.Name", address.Country));

            County county = Factory<County>.Current.GetUniqueResult(criterion);
            if (county == null)
            {
                county = CreateCounty(address);
            }
            return county;
        }

        public static Country GetOrCreateCountry(IAddress address)
        {
            ICriterion criterion = Expression.Equal("Name", address.Country);
            Country country = Factory<Country>.Current.GetUniqueResult(criterion);

            if (country == null)
            {
                country = CreateCountry(address);
            }
            return country;
        }

        #region Create Methods
        /// <summary>
        /// For example, with Country "A", County "B" and Town "C" all unsaved, this saves country A
        /// first, then county B linked to it, then town C linked to B.
        /// </summary>
        public static ITown CreateTown(IAddress address)
        {
            if (string.IsNullOrEmpty(address.Town))
                return null;
            County county = GetOrCreateCounty(address);
            if (county == null)
                return null;

            Town town = new Town();
            town.Name = address.Town;
            town.County = county;
            town.Save();

            return town;
        }

        public static County CreateCounty(IAddress address)
        {
            if (string.IsNullOrEmpty(address.County))
                return null;

            Country country = GetOrCreateCountry(address);
            if (country == null)
                return null;
            County county = new County();

            county.Name = address.County;
            county.Country = country;

            county.Save();

            return county;
        }

        /// <summary>
        /// Saves without any lookup, so callers that must not store a second country of the same
        /// name go through GetOrCreateCountry.
        /// </summary>
        public static Country CreateCountry(IAddress address)
        {
            if (string.IsNullOrEmpty(address.Country))
                return null;
            Country county = new Core.DBO.Entity.Regions.Country();
            county.Name = address.Country;
            county.Save();
            return county;
        }

        #endregion
    }
}
