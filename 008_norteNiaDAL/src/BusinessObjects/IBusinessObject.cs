/*
 * Contract for a persistable entity with an int identity. It carries its own factory and property
 * mapping and tracks new, detached and debug flags. It can save or delete itself, or add the
 * matching commands to a supplied CommonCommandManager.
 */
using norteNia.Core.Commands;
using norteNia.Core.Model;
using norteNia.DAL.MetaData;

namespace norteNia.DAL.BusinessObjects
{
    public interface IBusinessObject : IEntity<int>
    {
        IBusinessObject CreateInstance();

        IFactory Factory { get; }

        IPropertyMapping PropertyMapping { get; }

        bool IsNew { get; set; }

        bool IsDebugObject { get; set; }

        bool IsDetached { get; set; }

        int? PrimaryKeyValue { get; set; }

        CommandResultInfo Save();

        CommandResultInfo Delete();

        void BuildSaveCommands(CommonCommandManager commandManager);

        void BuildDeleteCommands(CommonCommandManager commandManager);

        void SetProperty(string propertyName, object value);

        object GetProperty(string propertyName);

        IBaseEntityConfig Config { get; }
    }
}
