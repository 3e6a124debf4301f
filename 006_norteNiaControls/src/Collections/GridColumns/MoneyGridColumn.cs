using System;
using System.Web.UI;
using norteNia.Core.Currency;
using norteNia.Core.IoC;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Format;

namespace norteNia.Controls.Collections.GridColumns
{
    /// <summary>
    /// Provides a definition for a column with <see cref="Decimal"/> values inside of <see cref="DataGrid"/>.
    /// </summary>
    public class MoneyGridColumn : GridColumn
    {
        /// <summary>
        /// Empty by default, so a cell without a value renders nothing visible.
        /// </summary>
        private string emptyValue = string.Empty;

        /// <summary>
        /// The provider is resolved once, when the column is created, so the container must be
        /// configured before any money column is built.
        /// </summary>
        private readonly ICurrencyProvider currencyProvider = IoC.Resolve<ICurrencyProvider>();

        #region Public members

        /// <summary>
        /// Gets or sets string representation of the null value .
        /// 
        /// Null value is a constant not equal to the <c>null</c> of the used programming language
        /// which designates the non-existence of the value of <see cref="decimal"/> or <see cref="decimal?"/>
        /// types.
        /// </summary>
        public string EmptyValue
        {
            get { return emptyValue; }
            set { emptyValue = value; }
        }

        /// <summary>
        /// Called by the <see cref="DataGrid"/> to render
        /// the cell content into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="item">Business object instance</param>
        /// <param name="writer"><see cref="HtmlTextWriter"/> object that receives the rendered content</param>
        /// <param name="isActive">Indicates a cell rendered as currently active</param>
        public override void RenderValue(IBusinessObject item, HtmlTextWriter writer, bool isActive)
        {
            object propertyValue = item.GetProperty(PropertyName);

            if (propertyValue is decimal || propertyValue is decimal?)
            {
                // The amount is right-aligned inside its own div; only boxed decimals get here, so
                // the unboxing cast cannot fail.
                writer.Write("<div style=\"text-align:right;\">{0}</div>", PrepareMoneyString((decimal)propertyValue));
            }
            else
            {
                writer.Write(EmptyValue);
            }
        }

        protected virtual string PrepareMoneyString(decimal value)
        {
            ICurrencyInfo currency = this.currencyProvider.GetSystemCurrency();
            // This assumes FormatProvider also implements IMoneyFormatter; if it does not, the
            // cast throws while the cell is rendered. The system currency is read on every call.
            string result = ((IMoneyFormatter)FormatProvider).FormatMoney(new decimal?(value), currency);

            return result;
        }

        #endregion
    }
}
