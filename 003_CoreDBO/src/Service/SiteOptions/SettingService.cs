using System;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using norteNia.Core.EventArguments;
namespace Core.DBO.Service.SiteOptions
{
    /// <summary>
    /// Data access for typed settings. There is one singleton per T, because static fields in a
    /// generic class are separate for each closed type. Every save refreshes the global settings
    /// cache.
    /// </summary>
    public class SettingService<T>
        : Factory<Setting<T>>
    {
        /// <summary>
        /// Synchronization root.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static SettingService<T> instance;
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static SettingService<T> Instance
        {
            get
            {
                // The lock is per T, so each closed type builds and registers its own
                // Factory<Setting<T>>.Current.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new SettingService<T>();
                        Factory<Setting<T>>.Current = instance;
                    }
                    return instance;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingService&lt;T&gt;"/> class.
        /// </summary>
        protected SettingService() :
            base()
        {
            EntitySaved += new EventHandler<EventArgs<Setting<T>>>(SettingService_EntitySaved);
        }
        /// <summary>
        /// Handles the EntitySaved event of the SettingService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="norteNia.Core.EventArguments.EventArgs&lt;Setting&gt;"/> instance containing the event data.</param>
        private static void SettingService_EntitySaved(object sender, EventArgs<Setting<T>> e)
        {
            // Unsaved settings without a key are left out of the cache.
            if (e.Item.PrimaryKeyValue != null)
            {
                // The primary key value is cast to the GlobalSettings enum, so setting keys must
                // match that enum's values.
                GlobalSettingsCollection.Instance.UpdateCache((GlobalSettings)e.Item.PrimaryKeyValue.Value, e.Item); 
            }
        }
    }
}
