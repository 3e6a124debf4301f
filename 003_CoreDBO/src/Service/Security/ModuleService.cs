using System;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.DBO.Entity.SiteOptions;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.EventArguments;
namespace Core.DBO.Service.Security
{
    /// <summary>
    /// Data access for modules. Every save is mirrored into ModulesCollection so its cached lookups
    /// stay current.
    /// </summary>
    public class ModuleService : Factory<Module>
    {
        /// <summary>
        /// Synchronization root.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static ModuleService instance;
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static ModuleService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleService();
                        // Registering the instance makes Factory<Module>.Current resolve to this
                        // class and its save handler.
                        Factory<Module>.Current = instance;
                    }
                    return instance;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleService"/> class.
        /// </summary>
        private ModuleService()
        {
            EntitySaved += new EventHandler<EventArgs<Module>>(ModuleFactory_EntitySaved);
        }
        /// <summary>
        /// Handles the EntitySaved event of the ModuleFactory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="norteNia.Core.EventArguments.EventArgs&lt;Module&gt;"/> instance containing the event data.</param>
        private void ModuleFactory_EntitySaved(object sender, EventArgs<Module> e)
        {
            // This is an insert or update into the static cache, keyed by ModuleID. Calling Add on
            // an existing key would throw, which is why the key is checked first.
            if (ModulesCollection.Instance.StaticCollection.ContainsKey(e.Item.ModuleID))
            {
                ModulesCollection.Instance[e.Item.ModuleID] = e.Item;
            }
            else
            {
                ModulesCollection.Instance.StaticCollection.Add(e.Item.ModuleID, e.Item);
            }
        }
        /// <summary>
        /// Determines whether module has features.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <returns></returns>
        public bool ModuleHasFeatures(Module module)
        {
            // A module that has not been saved has no ID and therefore no linked options.
            if (module == null || !module.ModuleID.HasValue)
            {
                return false;
            }
            // A module has features when at least one SiteOption row points to it.
            return Factory<SiteOption>.Current.GetCount(Expression.Equal("Module.ModuleID", module.ModuleID)) > 0;
        }
    }
}
