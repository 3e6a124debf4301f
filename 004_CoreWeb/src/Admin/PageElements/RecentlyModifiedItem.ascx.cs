/*
 * Renders one entry of the recently modified list from a log record of a change to an entity. It
 * shows the entity type, the entity's title linked to its admin viewer, the modification date, a
 * per-type colour, and an action sentence that names the author. The owning list sets Record
 * before rendering, and each markup helper returns an empty string when Record or a part it needs
 * is null. A viewer URL needs the logged entity type to appear in both lookup tables: one gives
 * the entity class, the other the builder function. Deletions never get a link, only their encoded
 * title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Routing;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;
using norteNia.Core.Utilities;
using Core.DBO.Entity.Logging;
using Core.DBO.Static;
using Core.DBO.Entity.Security;
using norteNia.Core.Security;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Content;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Media;
using Core.Web.Constants;
using norteNia.BLL.Security;
using norteNia.BLL.Web.UrlBuilding;
using Core.DBO.Service.Logging;
using Core.DBO.Service.Products;
using Core.DBO.Service.Security;

namespace Core.Web.Admin.PageElements
{
	public partial class RecentlyModifiedItem : BaseControl
	{
		/// <summary>
		/// The log entry this item displays; RecentlyModifiedLinks assigns it right after loading
		/// the control in its OnPreRender.
		/// </summary>
		public LogRecord Record
		{
			get;
			set;
		}

		#region Related to data provider methods
		#region Private

        /// <summary>
        /// Maps each logged entity type to the entity class handed to the URL builder; note that
        /// Order maps to PaymentOrder.
        /// </summary>
        private readonly Dictionary<LoggableEntityTypes, Type> entityTypeMapping = new Dictionary<LoggableEntityTypes, Type>
        {
            {LoggableEntityTypes.ContentPage,typeof(ContentPage)},
            {LoggableEntityTypes.Category,typeof(Category)},
            {LoggableEntityTypes.Customer,typeof(Customer)},
            {LoggableEntityTypes.Product,typeof(Product)},
            {LoggableEntityTypes.Order,typeof(PaymentOrder)},
            {LoggableEntityTypes.ProductImage,typeof(ProductImage)},
            {LoggableEntityTypes.MediaFile,typeof(MediaFile)}
        };

        /// <summary>
        /// Chooses how each entity type's viewer URL is built; the method groups are static because
        /// an instance field initializer cannot refer to instance members.
        /// </summary>
        private readonly Dictionary<LoggableEntityTypes,Func<Type,int,string>> urlBuilders = new Dictionary<LoggableEntityTypes, Func<Type, int, string>>
        {
            {LoggableEntityTypes.ContentPage,GetViewerLink},
            {LoggableEntityTypes.Category,GetViewerLink},
            {LoggableEntityTypes.Customer,GetViewerLink},
            {LoggableEntityTypes.Product,GetViewerLink},
            {LoggableEntityTypes.Order,GetViewerLink},
            {LoggableEntityTypes.ProductImage,GetImageViewerLink},
            {LoggableEntityTypes.MediaFile,GetViewerLink}
        };

        /// <summary>
        /// Builds a fresh admin URL builder on each call and asks for the entity's viewer URL with
        /// no parent path.
        /// </summary>
        private static string GetViewerLink(Type type, int id)
        {
            var builder = Global.AdminUrlFactory.CreateBuilder();
            return builder.GetClientViewerUrl(type, id, null);
        }

        /// <summary>
        /// Product images are viewed under their product, so the image is loaded to find its
        /// parent; with no image or no product the result stays empty.
        /// </summary>
        private static string GetImageViewerLink(Type type, int id)
        {
            var builder = Global.AdminUrlFactory.CreateBuilder();

            var productImage = ProductImageService.Instance.GetByID(id);
            var url = String.Empty;
            if (productImage != null && productImage.Product != null)
            {
                // A one-step parent path of (Product, product ID) placed in front of the image's
                // own viewer URL.
                var targetPath = new List<KeyValuePair<Type, int>>
                {
                    new KeyValuePair<Type, int>(typeof (Product), productImage.Product.ProductID.NullSafe(-1))
                };

                url = builder.GetClientViewerUrl(type, id, targetPath);
            }

            return url;
        }

        /// <summary>
        /// Returns the viewer URL of the record's entity; empty when the entity was deleted or has
        /// no link.
        /// </summary>
        private string GetViewerUrl()
        {
            var url = String.Empty;

            // A link needs the entity ID, entity type and modification type, and a deleted entity
            // has nothing left to view.
            if (Record != null && Record.EntityID != null && Record.EntityType != null && Record.ModificationType != null &&
                (ModificationTypes)Record.ModificationType.ModificationTypeID.Value != ModificationTypes.Deletion)
            {
                var entityTypeID = (LoggableEntityTypes)Record.EntityType.LoggableEntityTypeID.Value;
                // A type missing from either table yields no URL instead of a dictionary lookup
                // failure.
                if (entityTypeMapping.ContainsKey(entityTypeID) && urlBuilders.ContainsKey(entityTypeID))
                {
                    url = urlBuilders[entityTypeID](entityTypeMapping[entityTypeID], Record.EntityID.NullSafe(-1));
                }
            }

            return url;
        }

        #endregion

		#endregion

		#region Related to markup

		#region Methods
		#region Protected

        /// <summary>
        /// Entity type name with its first letter upper-cased, used as the item's heading.
        /// </summary>
        protected string GetEntityTitle()
        {
            var title = string.Empty;

            if (Record != null && Record.EntityType != null)
            {
                title = TextUtility.Capitalize(Record.EntityType.Name);
            }

            return title;
        }

        protected string GetTitle()
        {
            var title = string.Empty;

            if (Record != null)
            {
                title = Record.Title;
            }

            return title;
        }

        /// <summary>
        /// Modification time formatted by the shared FormatProvider for display.
        /// </summary>
        protected string GetModificationDate()
        {
            var date = string.Empty;

            if (Record != null)
            {
                date = FormatProvider.FormatDateTime(Record.ModificationTime);
            }

            return date;
        }

        /// <summary>
        /// Looks up the colour configured for the record's entity type in the dashboard config;
        /// unconfigured types get an empty string.
        /// </summary>
        protected string GetColor()
        {
            var result = string.Empty;

            if (Record != null && Record.EntityType != null)
            {
                var entityTypeID = (LoggableEntityTypes)Record.EntityType.LoggableEntityTypeID.Value;
                if (Config<DashBoardConfig>.Current.Colors.ContainsKey(entityTypeID))
                {
                    result = Config<DashBoardConfig>.Current.Colors[entityTypeID];
                }
            }

            return result;
        }

        /// <summary>
        /// Returns HTML naming the administrator behind the record's account, or empty when the
        /// account belongs to no administrator. Users with more than read permission on
        /// administrator management get a link to that administrator's viewer; others see the login
        /// in bold. The login passes through TextUtility.FormatText before it goes into the markup.
        /// </summary>
        protected string GetAuthorLink()
        {
            var linkText = string.Empty;

            if (Record != null && Record.Account != null)
            {
                var admin = AdministratorService.Instance.GetByAccount(Record.Account);
                if (admin != null)
                {
                    var permission = SecurityController.PermissionsService.GetPermissions(
                        SecurityController.CurrentUser.AccountID,
                        SecurityController.CurrentUser.AccountTypeID,
                        (int)Modules.AdministratorManagement);
                    // Relies on the order of PermissionTypes: plain Read access falls to the bold,
                    // unlinked branch.
                    if (permission > PermissionTypes.Read)
                    {
                        var builder = Global.AdminUrlFactory.CreateBuilder();
                        var url = builder.GetClientViewerUrl(typeof (Administrator), admin.AdministratorID.Value, null);
                        linkText = string.Format("<a href=\"{1}\">{0}</a>", TextUtility.FormatText(admin.Account.Login), url);
                    }
                    else
                    {
                        linkText = string.Format("<strong>{0}</strong>", TextUtility.FormatText(admin.Account.Login));
                    }
                }
            }
            
            return linkText;
        }

        /// <summary>
        /// Fills the dashboard's template for the modification type with the author markup as {0};
        /// for example, a template "{0} updated" gives the author link followed by " updated".
        /// Unconfigured types give an empty string.
        /// </summary>
        protected string GetActionDescription()
        {
            var actionDescription = string.Empty;

            if (Record != null && Record.ModificationType != null)
            {
                var modificationType = (ModificationTypes)Record.ModificationType.ModificationTypeID.Value;
                if (Config<DashBoardConfig>.Current.Actions.ContainsKey(modificationType))
                {
                    actionDescription = string.Format(Config<DashBoardConfig>.Current.Actions[modificationType], GetAuthorLink());
                }
            }

            return actionDescription;
        }

        /// <summary>
        /// Returns markup, not a bare URL. A deletion yields only the HTML-encoded title. Other
        /// changes yield an anchor with the encoded title pointing at the type's viewer URL, and a
        /// type missing from either table yields an empty string.
        /// </summary>
        protected string GetLink()
        {
            var href = string.Empty;

            if (Record != null)
            {
                if (Record.EntityID != null &&
                    Record.EntityType != null && Record.ModificationType != null)
                {
                    var modificationTypeID = Record.ModificationType.ModificationTypeID;
                    var modificationType = (ModificationTypes)modificationTypeID.Value;
                    if (modificationType == ModificationTypes.Deletion)
                    {
                        href = HttpUtility.HtmlEncode(GetTitle());
                    }
                    else
                    {
                        var entityTypeID = (LoggableEntityTypes)Record.EntityType.LoggableEntityTypeID.Value;
                        if (entityTypeMapping.ContainsKey(entityTypeID) && urlBuilders.ContainsKey(entityTypeID))
                        {
                            var viewerUrl = urlBuilders[entityTypeID](entityTypeMapping[entityTypeID], Record.EntityID.NullSafe(-1));
                            href = string.Format("<a href=\"{1}\">{0}</a>", HttpUtility.HtmlEncode(GetTitle()), viewerUrl);    
                        }
                    }
                }
            }

            return href;
        }

        /// <summary>
        /// Wraps the entity's viewer URL in the configured location script; empty when
        /// there is no link.
        /// </summary>
        protected string GetOnClickScript()
        {
            var onClickScript = string.Empty;

            // Goes through the same checks as GetLink, so a deleted or unmapped entity produces no
            // click script.
            var link = GetViewerUrl();
            if(!string.IsNullOrEmpty(link))
            {
                onClickScript = string.Format(Config<JSConstants>.Current.DocumentLocationPattern, link);
            }

            return onClickScript;
        }
        #endregion
        #endregion

        #endregion
	}
}
