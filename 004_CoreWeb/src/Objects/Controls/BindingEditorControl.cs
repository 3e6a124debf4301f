/*
 * Base for editors that link one main entity to many related entities through a binding entity.
 * The current main entity lives in the bean that Global.EntityStorage returns for its type. A save
 * button is added during init when a Buttons panel exists, and after a save a startup script
 * returns the page to its top.
 */
using norteNia.Core.Commands;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Web;
using Core.DBO.Entity.Security;
using norteNia.Controls;
using norteNia.DAL.BusinessObjects;
using Core.DBO;
using Core.DBO.Static;
using Wintellect.PowerCollections;
using Account=Core.DBO.Entity.Security.Account;
using norteNia.Core;
using norteNia.DAL.Queries.Orders;
using Core.Web.Constants;
using norteNia.Core.Config;
using Core.Web.Objects.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Objects.Actions;

namespace Core.Web.Objects.Controls
{
    public class BindingEditorControl<MainEntityType, RelatedEntityType, BindingEntityType> : norteNia.BLL.Controls.AssociatedItemsEditorControl<MainEntityType, RelatedEntityType, BindingEntityType>, norteNia.Controls.IStatelessControl where MainEntityType : class, norteNia.DAL.BusinessObjects.IBusinessObject, new() where RelatedEntityType : class, norteNia.DAL.BusinessObjects.IBusinessObject, new() where BindingEntityType : class, norteNia.DAL.BusinessObjects.IBusinessObject, new()
    {
        #region Fields

        protected Core.Web.Admin.Controls.HorizontalButtonsPanel Buttons;

        #endregion

        #region Public Properties

        public virtual IEntityStorage EntityStorage
        {
            get { return Global.EntityStorage; }
        }

        public virtual IEntityBean<MainEntityType> EntityBean
        {
            get
            {
                return EntityStorage.GetBean<MainEntityType>();
            }
        }

        /// <summary>
        /// Reads and writes go through the bean rather than a field on this control.
        /// </summary>
        public override MainEntityType Entity
        {
            get { return EntityBean.CurrentItem; }
            set { EntityBean.CurrentItem = value; }
        }

        public override string SupportEmail
        {
            get { return GlobalSettingsCollection.Instance.SupportEmailValue; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// True when the binding entity's attribute names this editor's main entity as its related
        /// one. Set before OnInit, which then takes the property names from the attribute the
        /// other way round.
        /// </summary>
        public bool ReversedBindingEntity { get; set; }

        protected override void OnInit(System.EventArgs e)
        {
            // The reversed property names are set before base.OnInit runs, so they are already in
            // place during the base initialization.
            if (ReversedBindingEntity)
            {
                norteNia.DAL.Attributes.EntityBindingInfo bindingInfo = norteNia.DAL.Attributes.EntityBindingInfo.LoadBindingInfo<BindingEntityType>(true);
                MainEntityPropertyName = bindingInfo.MainEntityPropertyName;
                RelatedEntityPropertyName = bindingInfo.RelatedEntityPropertyName;
                MainEntityPrimaryKeyPropertyName = bindingInfo.MainEntityPrimaryKeyPropertyName;
                RelatedEntityPrimaryKeyPropertyName = bindingInfo.RelatedEntityPrimaryKeyPropertyName;
            }
            base.OnInit(e);
            AddActionButtons();
        }

        protected virtual void AddActionButtons()
        {
            // A control without a Buttons panel gets no save button.
            if (Buttons == null)
            {
                return;
            }

            ActionButton saveButton = new ActionButton(new SaveAction<MainEntityType>(this));
            Buttons.AddButton(saveButton);
        }

        #endregion

        #region Public Methods

        public override void Save()
        {
            base.Save();
            // Registered after base.Save returns, whatever the outcome of the save.
            ClientScriptManager.RegisterStartUpScript(Config<JSConstants>.Current.GoOnPageTopScriptKey,
                                                      Config<JSConstants>.Current.GoOnPageTopScript);
        }

        public void ForceDataBind()
        {
            // Does nothing when there is no RelatableItems list.
            if (RelatableItems != null)
            {
                RelatableItems.RetrieveData();
            }
        }

        #endregion
    }
}
