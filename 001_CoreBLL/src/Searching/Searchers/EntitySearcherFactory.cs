/*
 * Assembles an EntitySearcher. Featured results come from a new FeaturedEntitiesSearcher and
 * indexed results from the ISimpleEntitySearcher the IoC container resolves. The three filters
 * then run in list order on the merged results.
 */
using System.Collections.Generic;
using Core.BLL.Searching.Filters;
using norteNia.Core.IoC;

namespace Core.BLL.Searching.Searchers
{
	/// <summary>
	/// Creates configured entity searchers.
	/// </summary>
	public static class EntitySearcherFactory
	{
		/// <summary>
		/// Creates the entity searcher.
		/// </summary>
		/// <returns></returns>
		public static IEntitySearcher CreateEntitySearcher()
		{
			// Each call builds a fresh searcher, so callers do not share result lists.
			EntitySearcher retVal = new EntitySearcher
			                        	{
											FeaturedEntitiesSearcher = new FeaturedEntitiesSearcher(),
											IndexedEntitiesSearcher = IoC.Resolve<ISimpleEntitySearcher>(),
											Filters = new List<ISearchFilter> 
												  {
													new DownloadableProductFilter(),
													new EnabledCategoryFilter(),
													new LiveProductFilter()
												  }
			                        	};

			return retVal;
		}
	}
}
