/*
 * Reads the chain of parent entity type and ID pairs carried by a URL context. One method finds
 * the ID recorded for a given entity type. The other builds the viewer URL for the last pair in
 * the chain and passes the earlier pairs along as that viewer's own context.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Utility
{
    public class UrlContextAssistant
    {

        public static int? GetParentIdFromUrlContext<T>(IUrlContext urlContext) where T : class, IBusinessObject, new()
        {
            int? parentID = null;

            // The loop does not stop at a match, so if the same type appears twice, the ID of the
            // later pair wins. If nothing matches, the result stays null.
            foreach (KeyValuePair<Type, int> entry in urlContext.ParentEntityIDs)
            {
                if (entry.Key == typeof(T))
                {
                    parentID = entry.Value;
                }
            }

            return parentID;
        }

        public static string GetParentViewerUrl(IUrlContext context, IEntityUrlBuilder urlBuilder)
        {
            // The last pair is taken as the immediate parent, so the chain must hold at least one
            // pair.
            KeyValuePair<Type, int> parent = context.ParentEntityIDs[context.ParentEntityIDs.Count - 1];
            Type type = parent.Key;
            int id = parent.Value;
            string url = urlBuilder.GetClientViewerUrl(type, id, RemoveLastPair(context.ParentEntityIDs));

            return url;
        }

        private static IEnumerable<KeyValuePair<Type, int>> RemoveLastPair(IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
        {
            // The pairs are copied into a new list, so dropping the last one leaves the context's
            // own collection unchanged. For example, [(Category,3),(Product,7)] gives a viewer for
            // Product 7 whose context is [(Category,3)].
            List<KeyValuePair<Type, int>> collection = new List<KeyValuePair<Type, int>>(parentEntityIDs);
            collection.RemoveAt(collection.Count - 1);
            return collection;
        }
    }
}
