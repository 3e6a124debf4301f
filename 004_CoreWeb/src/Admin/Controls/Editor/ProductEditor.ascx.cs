 /*
  * Code-behind for the admin product editor form, which binds a Product entity to its fields and
  * persists it through the BeanEditorControl base class. OnInit configures the lookup drop-downs,
  * hooks the binding and save events, and decides whether the product type is editable.
  * SetExtendedValues adjusts the entity just before it is stored. The Saving handler records
  * whether the product was new so the Saved handler can lock the type field and log a creation or
  * an update. OnPreRender pushes the relevant client IDs into startup scripts that drive the stock
  * and URL fields in the browser.
  */
 using System;
 using System.Web;
 using System.Web.UI;
 using System.Web.UI.WebControls;
 using System.Web.UI.HtmlControls;

 using norteNia.Controls.Utilities;

 using norteNia.Core.Config.Constants;
 using Core.DBO.Entity.Products;
 using Core.Web.Constants;
 using norteNia.Core.EventArguments;
 using Core.Web.Objects.Controls;

 namespace Core.Web.Admin.Controls.Editor
 {
     public partial class ProductEditor : BeanEditorControl<Product>
     {
         #region members

         /// <summary>
         /// Set by the Saving handler and read by the Saved handler, so the log can say Creation or
         /// Update based on the state before the save.
         /// </summary>
         bool isEntityNewBeforeSave;

         #endregion

         #region properties

         /// <summary>
         /// Read from the site options on each access, with no caching in this class.
         /// </summary>
         protected static bool IsFeaturedEnabled
         {
             get { return Core.DBO.Static.SiteOptionsCollection.Instance.CheckOption(Core.DBO.Static.SiteOptions.FeaturedProductEnabled); }
         }

         protected static bool IsOutOfStockEnabled
         {
             get { return Core.DBO.Static.SiteOptionsCollection.Instance.CheckOption(Core.DBO.Static.SiteOptions.OutOfStockEnabled); }
         }

         /// <summary>
         /// True only when more than one product type is enabled for users; with zero or one, the
         /// editor assigns the type itself instead of offering a choice.
         /// </summary>
         protected bool ProductModelTypeChoiceAvailable
         {
             get
             {
                 return DBO.Service.Products.ProductTypeService.Instance.GetUserEnabledTypesCount() > 1;
             }
         }

         #endregion

         #region overrides

         protected override void SetExtendedValues()
         {
             base.SetExtendedValues();

             // Applies only to a new product when the user cannot pick a type, that is, when zero
             // or one types are enabled.
             if ((Entity != null) && Entity.IsNew && !ProductModelTypeChoiceAvailable)
             {
                 // With no enabled type at all the product cannot be typed, so the save is not
                 // committed.
                 if (DBO.Service.Products.ProductTypeService.Instance.GetUserEnabledTypesCount() == 0)
                 {
                     Commit = false;
                 }

                 if (Core.DBO.Static.SiteOptionsCollection.Instance.IsDeliveredProductsEnabled)
                 {
                     Entity.ProductType = norteNia.DAL.BusinessObjects.Factory<ProductType>.Current.GetByID(1);
                 }

                 // Runs after the delivered-products check, so when both options are on the
                 // digital type overwrites the type with ID 1 assigned above.
                 if (Core.DBO.Static.SiteOptionsCollection.Instance.IsDownloadableProductsEnabled)
                 {
                     Entity.ProductType = norteNia.DAL.BusinessObjects.Factory<ProductType>.Current.GetByID((int)Core.DBO.Static.ProductTypes.Digital);
                 }
             }

             // A stock period is kept only for a product marked out of stock; otherwise it is
             // cleared so no stale value is stored.
             if ((Entity != null) && !Entity.OutOfStock)
             {
                 Entity.StockPeriod = null;
             }
         }

         protected override void OnInit(EventArgs e)
         {
             base.OnInit(e);

             #region fields initialization

             // Messages stored in the session by a previous request (for example after a redirect)
             // are shown through this view.
             SessionActionResult.ActionResultSource = ApplicationInstance.SessionActionResult;

             //product types
             ProductTypeField.Factory = norteNia.DAL.BusinessObjects.Factory<ProductType>.Current;
             // Initially lists only the user-enabled types; the DataBinding and Saved handlers
             // later narrow this condition.
             ProductTypeField.Condition = DBO.Service.Products.ProductTypeService.Instance.GetUserEnabledTypesCondition();
             ProductTypeField.OrderField = "ProductTypeID";

             //manufacturers
             Manufacturer.Factory = norteNia.DAL.BusinessObjects.Factory<Manufacturer>.Current;
             Manufacturer.TextField = "Title";
             Manufacturer.DefaultItemText = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>.Current.NotSpecified;

             // Visibility is changed only when the module is registered; otherwise the field keeps
             // the visibility set in the markup.
             if (Core.DBO.Static.ModulesCollection.Instance.ContainsKey((int)Core.DBO.Static.Modules.ManufacturerManagement))
             {
                 Manufacturer.Visible = Core.DBO.Static.ModulesCollection.Instance[(int)Core.DBO.Static.Modules.ManufacturerManagement].Enabled.Value;
                 ManufacturerFieldView.Visible = Manufacturer.Visible;
             }

             //suppliers
             Supplier.Factory = norteNia.DAL.BusinessObjects.Factory<Supplier>.Current;
             Supplier.TextField = "Title";
             Supplier.DefaultItemText = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>.Current.NotSpecified;

             if (Core.DBO.Static.ModulesCollection.Instance.ContainsKey((int)Core.DBO.Static.Modules.SupplierManagement))
             {
                 Supplier.Visible = Core.DBO.Static.ModulesCollection.Instance[(int)Core.DBO.Static.Modules.SupplierManagement].Enabled.Value;
                 SupplierFieldView.Visible = Supplier.Visible;
             }

             //stock periods
             StockPeriod.Factory = norteNia.DAL.BusinessObjects.Factory<Core.DBO.Entity.Products.StockPeriod>.Current;
             StockPeriod.OrderField = "OrderNumber";
             #endregion

             #region events initialization

             DataBinding += ProductEditorDataBinding;
             // Saving must run before Saved so that isEntityNewBeforeSave is already set when the
             // log entry is written.
             base.EntitySaving += ProductEditorEntitySaving;
             base.EntitySaved += ProductEditorEntitySaveComplete;

             #endregion events initialization

             Description.ClientScriptManager = ClientScriptManager;

             if (!ProductModelTypeChoiceAvailable)
             {
                 // Without a type choice the drop-down value is not written to the entity, leaving
                 // the type set in SetExtendedValues for new products.
                 ProductTypeField.Template.IsForSave = false;
             }

             AddScriptReferences();
         }

         public override void Validate()
         {
             // Quantity is mandatory only when the selected type value is the string "1" and the
             // product is not marked out of stock; with "1" selected and OutOfStock ticked, an
             // empty quantity passes.
             Quantity.Template.IsRequired = ((ProductTypeField.SelectedValue == 1.ToString()) && 
                                                                                       !OutOfStock.Checked);
             base.Validate();
         }

         protected override void OnPreRender(EventArgs e)
         {
             // Stays empty when there is no type choice, so the client script receives no selector
             // for a type drop-down.
             string productTypeSelector = string.Empty;

             if (ProductModelTypeChoiceAvailable)
             {
                 productTypeSelector = ProductTypeField.ClientID;
             }

             if (Entity != null)
             {
                 // The type has to be chosen only on creation; for an existing product the field
                 // is disabled during data binding.
                 ProductTypeField.Template.IsRequired = Entity.IsNew;

                 // Defaults are filled only on the first load of a new product, so values entered
                 // by the user survive postbacks.
                 if (Entity.IsNew && !Page.IsPostBack)
                 {
                     Quantity.Text = Core.Web.Constants.Constants.Current.NewProductQuantity.ToString();
                     ConstantStockLevel.Checked = true;
                 }
             }

             string script = string.Format(Constants.JSConstants.Current.ProductEditorInitializeClientScript,
                                           this.ClientID, QuantityRegion.ClientID, Quantity.ClientID, ConstantStockLevel.ClientID, OutOfStock.ClientID,
                                           StockPeriod.ClientID, productTypeSelector);

             ClientScriptManager.RegisterStartUpScript(Constants.JSConstants.Current.ProductEditorInitializeScriptName, script);

             // When users cannot choose a type and downloadable products are enabled, the new
             // product gets the digital type, so the quantity block is hidden.
             if (!ProductModelTypeChoiceAvailable && Core.DBO.Static.SiteOptionsCollection.Instance.IsDownloadableProductsEnabled)
             {
                 QuantityRegion.Style["display"] = "none";
             }

             // URL auto-completion from the title is wired only for new products, so the URL of an
             // existing product is not changed as the title is edited.
             if (Entity != null && Entity.IsNew)
             {
                 ClientScriptManager.RegisterStartUpScript(JSConstants.Current.UrlAutoCompleteScript,
                            string.Format(JSConstants.Current.UrlAutoCompleteScriptTemplate,
                                          Core.Web.Objects.Utility.JSHelpers.JSHelper.IdSelector(Title.ClientID),
                                          Core.Web.Objects.Utility.JSHelpers.JSHelper.IdSelector(UrlField.ClientID)));
             }

             base.OnPreRender(e);
         }
     
         #endregion

        /// <summary>
        /// Captures IsNew before the base class saves the entity; a null entity counts as not new.
        /// </summary>
        private void ProductEditorEntitySaving(object sender, EventArgs<Product> e)
        {
            if (Entity == null)
            {
                isEntityNewBeforeSave = false;
            }
            else
            {
                isEntityNewBeforeSave = Entity.IsNew;
            }
        }

        /// <summary>
        /// An existing product is limited to its current type and the field is disabled, so the
        /// type cannot change after creation; a new product gets the full enabled list and an
        /// active field.
        /// </summary>
        private void ProductEditorDataBinding(object sender, EventArgs e)
        {
            if (Entity != null && !Entity.IsNew)
            {
                ProductTypeField.Condition = norteNia.DAL.Queries.Expressions.Expression.Equal("ProductTypeID", Entity.ProductType.ProductTypeID);
                InputsUtility.Disables(ProductTypeField);
            }
            else
            {
                ProductTypeField.Condition = DBO.Service.Products.ProductTypeService.Instance.GetUserEnabledTypesCondition();
                InputsUtility.Enables(ProductTypeField);
            }
        }

        /// <summary>
        /// After a save the type list is narrowed to the selected value and disabled, matching the
        /// state of an existing product on the next render.
        /// </summary>
        private void ProductEditorEntitySaveComplete(object sender, EventArgs<Product> e)
        {
            if (ProductTypeField.SelectedValue != null)
            {
                ProductTypeField.Condition = norteNia.DAL.Queries.Expressions.Expression.Equal("ProductTypeID", ProductTypeField.SelectedValue);
                InputsUtility.Disables(ProductTypeField);
            }

            if (Entity != null)
            {
                Core.DBO.Static.ModificationTypes modType = isEntityNewBeforeSave
                    ? Core.DBO.Static.ModificationTypes.Creation
                    : Core.DBO.Static.ModificationTypes.Update;

                Core.BLL.Logging.EntityLogger.Notify(Entity, modType);
            }
        }

        /// <summary>
        /// Uses the AJAX ScriptManager when the page has one; otherwise it falls back to a plain
        /// client script include under the same file path.
        /// </summary>
        private void AddScriptReferences()
        {
            var current = ScriptManager.GetCurrent(Page);

            if (current != null)
            {
                current.Scripts.Add(new ScriptReference(norteNia.BLL.Web.BaseApplication.ApplicationPath + Constants.JSConstants.Current.ProductEditorClientScriptFileName));
            }
            else
            {
                Page.ClientScript.RegisterClientScriptInclude(Constants.JSConstants.Current.ProductEditorClientScriptKey,
                    norteNia.BLL.Web.BaseApplication.ApplicationPath + Constants.JSConstants.Current.ProductEditorClientScriptFileName);
            }
        }
      }
 }
