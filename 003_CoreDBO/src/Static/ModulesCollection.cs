using norteNia.DAL.Common;
using Core.DBO.Entity.Security;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Security;
namespace Core.DBO.Static
{
    /// <summary>
    /// An in-memory, process-wide cache of modules keyed by ID, which also serves as the
    /// IModuleService lookup. ModuleService keeps it updated on save.
    /// </summary>
    public class ModulesCollection : StaticEntityCollection<Module>, IModuleService
    {
        protected static readonly object syncRoot = new object();
        private static ModulesCollection instance;
        public static ModulesCollection Instance
        {
            get
            {
                // The lock makes sure only one collection instance is ever created.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModulesCollection();
                    }
                    return instance;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ModulesCollection"/> class.
        /// </summary>
        public ModulesCollection() :
            base()
        {
            
        }
        /// <summary>
        /// Determines whether the specified module ID contains module.
        /// </summary>
        /// <param name="moduleID">The module ID.</param>
        /// <returns></returns>
        public bool ContainsModule(int moduleID)
        {
            return ContainsKey(moduleID);
        }
        /// <summary>
        /// Gets the module.
        /// </summary>
        /// <param name="moduleID">The module ID.</param>
        /// <returns></returns>
        public IModule GetModule(int moduleID)
        {
            // Callers should check ContainsModule first, since the behaviour for a missing key
            // comes from the base collection.
            return this[moduleID];
        }
        /// <summary>
        /// Determines whether the specified module is enabled.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <returns></returns>
        public bool IsEnabled(Modules module)
        {
            // A module that is not in the cache counts as disabled, and the short-circuit avoids
            // looking up a missing key.
            return ContainsModule((int)module) && GetModule((int)module).Enabled;
        }
    }
}
