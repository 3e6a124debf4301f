using System.Web.UI;

using norteNia.Core.Currency;
using norteNia.Core.IoC;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Orders;
using norteNia.Controls.Constants;

using CoreConfig = norteNia.Core.Config.Constants;
using ControlsConfig = norteNia.Controls.Collections.Config;
using norteNia.Controls.Utilities;

namespace norteNia.Controls.Collections.GridColumns
{
    /// <summary>
    /// Provides a common description of grid column for <see cref="DataGrid"/> control
    /// </summary>
    public class GridColumn : BaseColumn
    {
        #region Fields

        private string propertyName;
        private string[] properties;
        private Order order;
        private bool isAscending = true;
        private bool isOrderingAvailable = true;
        private bool isActiveInSort;
        private IPropertyMapping propertyMapping;
        /// <summary>
        /// Headers get the hand cursor class by default, which suggests a clickable header.
        /// </summary>
        private string headerCssClass = CoreConfig.Config<CssConstants>.Current.HandCssClass;
        private int maxWordLength = TextUtility.DefaultMaxWordLength;

        #endregion

        #region Public members

        /// <summary>
        /// Gets or sets CSS class of the column header
        /// </summary>
        public string HeaderCssClass
        {
            get { return headerCssClass; }
            set { headerCssClass = value; }
        }

        /// <summary>
        /// Gets or sets <see cref="IPropertyMapping"/> object
        /// </summary>
        public IPropertyMapping PropertyMapping
        {
            get { return propertyMapping; }
            set
            {
                // Setting either the mapping or the name rebuilds Properties and then Order, so
                // both stay in step with the last value set. The order of these two calls matters
                // because the order is built from properties.
                propertyMapping = value;
                EnsureProperties();
                EnsureOrderExpression();
            }
        }

        /// <summary>
        /// Gets or sets a name of the <see cref="GridColumn.PropertyMapping"/> which
        /// will be used by <see cref="DataGrid"/> to create an <see cref="IOrderExpression"/>
        /// for sorting available column values
        /// </summary>
        public string PropertyName
        {
            get { return propertyName; }
            set
            {
                propertyName = value;
                EnsureProperties();
                EnsureOrderExpression();
            }
        }

        /// <summary>
        /// Gets properties of <see cref="GridColumn.PropertyMapping"/>
        /// </summary>
        public string[] Properties
        {
            get
            {
                // Lazy fill for a column whose mapping and name were never set; that gives an
                // empty array.
                if (properties == null)
                {
                    EnsureProperties();
                }
                return properties;
            }
        }

        /// <summary>
        /// <see cref="DataGrid"/> uses this value for rendering proper column header
        /// text if sort expression matches.
        /// </summary>
        public bool IsActiveInSort
        {
            get { return isActiveInSort; }
            set { isActiveInSort = value; }
        }

        /// <summary>
        /// Gets or sets sort direction, default is ascending
        /// </summary>
        public bool IsAscending
        {
            get { return isAscending; }
            set
            {
                isAscending = value;
                // Changing direction also updates an order that already exists, instead of
                // rebuilding it.
                if (order != null)
                {
                    order.IsAscending = value;
                }
            }
        }

        /// <summary>
        /// Gets order expression with the provided <see cref="PropertyName"/> and <see cref="IsAscending"/>
        /// </summary>
        public IOrderExpression Order
        {
            get
            {
                if (order == null)
                {
                    EnsureOrderExpression();
                }
                return order;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether sorting by this column is available
        /// </summary>
        public virtual bool IsOrderingAvailable
        {
            get { return isOrderingAvailable; }
            set { isOrderingAvailable = value; }
        }

        /// <summary>
        /// Gets or sets maximum displayed word length inside the column.
        /// This property is used to cut down long text values. 
        /// </summary>
        public int MaxWordLength
        {
            get { return maxWordLength; }
            set { maxWordLength = value; }
        }

        #endregion

        #region Non-public members

        /// <summary>
        /// Fills <see cref="Properties"/> with the names of the properties
        /// described by <see cref="GridColumn.PropertyMapping"/> for <see cref="PropertyName"/>
        /// </summary>
        protected virtual void EnsureProperties()
        {
            if (PropertyMapping != null && !string.IsNullOrEmpty(PropertyName))
            {
                // A composite field sorts by each of its member properties in order; any other
                // field sorts by the property name itself.
                IMetaInfo metaInfo = PropertyMapping[PropertyName];
                CompositeFieldInfo compositeField = metaInfo as CompositeFieldInfo;

                if (compositeField != null)
                {
                    properties = new string[compositeField.Properties.Count];
                    int i = 0;
                    foreach (string str in compositeField.Properties)
                    {
                        properties[i] = str;
                        i++;
                    }
                }
                else
                {
                    properties = new string[] { PropertyName };
                }
            }
            else
            {
                // With no mapping or name, the array is empty rather than null, so Order stays
                // null and the column yields no sort expression.
                properties = new string[0];
            }
        }

        /// <summary>
        /// Builds the order expression from <see cref="Properties"/> and <see cref="IsAscending"/>
        /// </summary>
        public virtual void EnsureOrderExpression()
        {
            // The order is rebuilt from scratch; the first property becomes the root order and
            // later ones are chained with Add, all with the same direction. For properties A and B
            // that gives order A then B.
            if (properties != null)
            {
                order = null;
                foreach (string str in properties)
                {
                    if (order == null)
                    {
                        order = new Order(str, IsAscending);
                    }
                    else
                    {
                        order.Add(new Order(str, IsAscending));
                    }
                }
            }
        }

        /// <summary>
        /// Called by the <see cref="DataGrid"/> to render
        /// the cell content into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="item">Business object instance</param>
        /// <param name="writer"><see cref="HtmlTextWriter"/> object that receives the rendered content</param>
        /// <param name="isActive">Indicates a cell rendered as currently active</param>
        public virtual void RenderValue(IBusinessObject item, HtmlTextWriter writer, bool isActive)
        {
            object propertyValue = item.GetProperty(PropertyName);
            if (propertyValue != null)
            {
                // Any non-null value is formatted, then cut to MaxWordLength, default 30; a null
                // value leaves the cell empty.
                writer.Write(FormatProvider.FormatObject(propertyValue).CutText(MaxWordLength));
            }
        }

        /// <summary>
        /// Called by the <see cref="DataGrid"/> to render
        /// the column header into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="writer"><see cref="HtmlTextWriter"/> object that receives the rendered content</param>
        /// <param name="upIconUri">URI of the ascending sort icon</param>
        /// <param name="downIconUri">URI of the descending sort icon</param>
        /// <param name="changeSortReference">Script reference that changes the sorting</param>
        public virtual void RenderHeader(HtmlTextWriter writer, string upIconUri, string downIconUri, string changeSortReference)
        {
            // The header id is the row collection's ClientID plus the postfix plus PropertyName,
            // and RowCollection must be a Control here.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, (RowCollection as Control).ClientID + CoreConfig.Config<ControlsConfig.GridConfig>.Current.HeaderColumnPostfix + PropertyName);
            if (IsOrderingAvailable)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, changeSortReference);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Href, CoreConfig.Config<JSConstants>.Current.Void);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            {
                Constants.HtmlConstants html = CoreConfig.Config<Constants.HtmlConstants>.Current;
                // HeaderKey takes precedence over the property name for looking up localized
                // header text; the plain Header is the fallback.
                string fieldKey = string.IsNullOrEmpty(HeaderKey) ? propertyName : HeaderKey;
                if (EntityConfig != null && !string.IsNullOrEmpty(fieldKey) && EntityConfig.FieldStrings.ContainsKey(fieldKey))
                {
                    writer.Write(EntityConfig.FieldStrings[fieldKey]);
                }
                else
                {
                    writer.Write(Header);
                }
                if (IsActiveInSort)
                {
                    // The icon is shown only for the column currently sorted; if ordering is
                    // unavailable an img tag is still written, but with no source.
                    writer.Write(html.WhiteSpace);
                    if (IsOrderingAvailable)
                    {
                        if (IsAscending)
                        {
                            writer.AddAttribute(html.Src, upIconUri, false);
                            writer.AddAttribute(html.Alt, CoreConfig.Config<ControlsConfig.GridConfig>.Current.AscendingImageAlt);
                            writer.AddAttribute(html.Style, new Style().Border(0).ToString());
                        }
                        else
                        {
                            writer.AddAttribute(html.Src, downIconUri, false);
                            writer.AddAttribute(html.Alt, CoreConfig.Config<ControlsConfig.GridConfig>.Current.DescendingImageAlt);
                            writer.AddAttribute(html.Style, new Style().Border(0).ToString());
                        }
                    }
                    writer.RenderBeginTag(html.Img);
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
        }

        #endregion
    }
}
