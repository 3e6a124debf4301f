/*
 * Holds one typed site setting from the Settings table, keeping its value as text in the Value
 * column. StringValue converts between that text and the typed Value through FormatProvider, which
 * is created lazily as DefaultFormatProvider unless another formatter is assigned. Because the
 * formatter field is static in a generic class, each closed type such as Setting<int> keeps its
 * own.
 */
using norteNia.Core.Format;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.SiteOptions
{
    [Table("Settings", IsDebugable = false)]
    public class Setting<T> : 
        DBBusinessObject<Setting<T>>,
        ISetting
    {
        private int? settingID;
        private string title;
        private T value;
        static  IObjectFormatter formatProvider;

        [PrimaryKey(IsIdentity=false)]
        [Column]
        public int? SettingID
        {
            get { return this.settingID; }
            set { this.settingID = value; }
        }

        [Column]
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        /// <summary>
        /// Not a column; only StringValue is mapped.
        /// </summary>
        public T Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        [Column(Column="Value")]
        [RequiredValidator()]
        public string StringValue
        {
            get { return FormatProvider.FormatObject(Value); }
            set {

                // A null parse result becomes default(T), so Setting<int> gets 0 and
                // Setting<string> gets null.
                object obj = FormatProvider.ParseObject(value, typeof(T));
                if (obj != null)
                    this.Value = (T)obj;
                else
                    this.Value = default(T);
            }
        }

        public override Factory<Setting<T>> Factory
        {
            get
            {
                return Core.DBO.Service.SiteOptions.SettingService<T>.Instance;
            }
        }

        public static IObjectFormatter FormatProvider
        {
            get
            {
                if (formatProvider == null)
                    formatProvider = new DefaultFormatProvider();
                return formatProvider;
            }
            set
            {
                formatProvider = value;
            }
        }
    }
}
