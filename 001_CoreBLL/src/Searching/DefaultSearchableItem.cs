/*
 * Plain settable implementation of ISearchableItem, with a nullable price and a search
 * availability flag. It holds data and computes nothing.
 */
namespace Core.BLL.Searching {
    using Core.DBO.Entity;

    public class DefaultSearchableItem : ISearchableItem {
        public int ID { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }

        public string ShortDescription { get; set; }

        public string Description { get; set; }

        public string ImageName { get; set; }

        public decimal? Price { get; set; }

        public bool IsAvailableForSearch { get; set; }
    }
}
