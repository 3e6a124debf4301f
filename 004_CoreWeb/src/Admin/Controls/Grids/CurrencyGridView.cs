/*
 * Currency grid using CoreGridView without changes.
 */
using Core.DBO.Entity.Currencies;
using Core.DBO.Service.Currencies;

namespace Core.Web.Admin.Controls.Grids
{
    public class CurrencyGridView: CoreGridView<Currency>
    {
    }
}
