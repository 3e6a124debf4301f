/*
 * Eagerly created, read-only singleton of help article types. With a protected constructor and no
 * setter, Instance always returns the same object.
 */
using norteNia.DAL.Common;

using Core.DBO.Entity.Helps;

namespace Core.DBO.Static
{
  public class HelpArticleTypesCollection : StaticEntityCollection<HelpArticleType>
  {
    protected HelpArticleTypesCollection() {}

    private static readonly HelpArticleTypesCollection instance = new HelpArticleTypesCollection();

    public static HelpArticleTypesCollection Instance
    {
      get { return instance; }
    }
  }
}
