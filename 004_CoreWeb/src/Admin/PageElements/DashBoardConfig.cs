/*
 * Holds the text, CSS class names, sort labels and paging sizes for an admin dashboard's list of
 * recently modified items, as public fields of a Config<DashBoardConfig> subclass. The attribute
 * ties the class to an XmlConfigProvider and a file path with a #{c} segment. The constructor
 * assigns the values each new instance starts with.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Controls;
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Core;
using Core.DBO;
using Core.DBO.Static;
using Core.BLL;

    namespace Core.Web.Admin.PageElements
    {
        [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Web/DashBoardConfig.xml")]
        public class DashBoardConfig : Config<DashBoardConfig>
        {            
            public string RecentlyModifiedAllText;
            public string RecentlyModifiedAltCssClass;
            public string RecentlyModifiedLastRowCssClass;
            /// <summary>
            /// Keyed by entity type, each value is a CSS class name. Only the seven types added in
            /// the constructor get an entry.
            /// </summary>
            public ExtendedDictionary<LoggableEntityTypes, string> Colors;
            /// <summary>
            /// Keyed by modification type, each value is a text with one {0} composite-format slot,
            /// so formatting it takes one argument.
            /// </summary>
            public ExtendedDictionary<ModificationTypes, string> Actions;
            /// <summary>
            /// These six fields are display labels that pair ascending and descending order for
            /// three keys: modification date, entity type and author.
            /// </summary>
            public string ModificationDateAsc;
            public string ModificationDateDesc;
            public string EntityTypeAsc;
            public string EntityTypeDesc;
            public string AuthorAsc;
            public string AuthorDesc;
            public int DefaultPageSize;
            public int[] PageSizes;
            
            public DashBoardConfig()
            {
                this.RecentlyModifiedAllText = "All";
                this.RecentlyModifiedAltCssClass = "alt";
                this.RecentlyModifiedLastRowCssClass = "lastRow";
                this.Colors = new ExtendedDictionary<LoggableEntityTypes, string>();
                this.Colors.Add(LoggableEntityTypes.ContentPage, "colorContentPage");
                this.Colors.Add(LoggableEntityTypes.Category, "colorCategory");
                this.Colors.Add(LoggableEntityTypes.Customer, "colorCustomer");
                this.Colors.Add(LoggableEntityTypes.ProductImage, "colorProductImage");
                this.Colors.Add(LoggableEntityTypes.Order, "colorOrder");
                // Product is given the same class name as ProductImage, so both entity types get
                // one shared CSS class.
                this.Colors.Add(LoggableEntityTypes.Product, "colorProductImage");
                this.Colors.Add(LoggableEntityTypes.MediaFile, "colorMedia");
                this.Actions = new ExtendedDictionary<ModificationTypes, string>();
                this.Actions.Add(ModificationTypes.Creation, "Added by {0}");
                this.Actions.Add(ModificationTypes.Update, "Updated by {0}");
                this.Actions.Add(ModificationTypes.Deletion, "Deleted by {0}");
                this.Actions.Add(ModificationTypes.FileUpload, "Uploaded by {0}");                
                this.ModificationDateAsc = "Modification Date Asc";
                this.ModificationDateDesc = "Modification Date Desc";
                this.EntityTypeAsc = "Entity Type Asc";
                this.EntityTypeDesc = "Entity Type Desc";
                this.AuthorAsc = "Author Asc";
                this.AuthorDesc = "Author Desc";
                // The default of 5 is also the first of the four sizes in PageSizes, so the
                // starting size is among the sizes offered.
                this.DefaultPageSize = 5;
                this.PageSizes = new int[] {5, 10, 15, 20};                                
            }
        }        
    }
