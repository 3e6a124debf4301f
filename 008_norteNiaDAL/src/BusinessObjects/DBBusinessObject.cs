/*
 * Base class for persisted entities of type T. It hands saving, deleting and counting to the
 * shared Factory<T>.Current instance, and it reads and writes properties by name through the
 * EntityInfo<T>.Current mapping. BuildSaveCommands and BuildDeleteCommands let a parent's factory
 * queue this object's commands into the parent's own command manager when it cascades. The primary
 * key is read through the mapping, and IsDetached, ToString, Equals, GetHashCode and ID are all
 * derived from it. An object with no key value therefore counts as detached, prints as new and
 * equals only itself.
 */
using System;
using System.Xml.Serialization;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Model;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Commands;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;
using norteNia.DAL.BusinessObjects;

namespace norteNia.DAL.BusinessObjects
{
    /// <summary>
    /// The methods that pass `this as T` to the factory hand over the object itself only when it is
    /// an instance of T.
    /// </summary>
    public abstract class DBBusinessObject<T> : IBusinessObject, IEntity<int>, ICloneable
        where T : class, IBusinessObject, new()
    {
        /// <summary>
        /// Starts true and is changed only through IsNew. It affects IsDetached only while
        /// isDetached is also true.
        /// </summary>
        private bool isNew = true;
        private bool isDetached = true;
        protected static object syncRoot = new object();

        #region Factory

        public virtual Factory<T> Factory
        {
            get
            {
                return Factory<T>.Current;
            }
        }

        #endregion

        #region Public properties

        #region IsNew

        public bool IsNew 
        {
            get
            {
                return isNew;
            }
            set
            {
                isNew = value;
            }
        }

        #endregion

        #region IsDebugObject

        /// <summary>
        /// The base always reports false and discards writes. The IsDebugMode value that
        /// Factory.BuildSaveCommands assigns is therefore kept only by a subclass that overrides
        /// both accessors.
        /// </summary>
        public virtual bool IsDebugObject
        {
            get
            {
                return false;
            }
            set { }
        }

        #endregion

        #region IsDetached

        /// <summary>
        /// Decides between insert and update in Factory.BuildSaveCommands. With isDetached true and
        /// isNew false, a key of 12 gives false (update) and a null key gives true (insert). With
        /// isNew true the result is true whatever the key, and with isDetached false it is always
        /// false.
        /// </summary>
        public bool IsDetached
        {
            get
            {
                if (isDetached)
                {
                    if (!isNew)
                    {
                        return !PrimaryKeyValue.HasValue;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            set
            {
                isDetached = value;
            }
        }

        #endregion

        #region PrimaryKeyValue

        /// <summary>
        /// Null when the mapping has no primary key. The getter casts the mapped value to int?, so
        /// the key property must hold an int or null.
        /// </summary>
        public int? PrimaryKeyValue
        {
            get
            {
                int? result = null;
                if (PropertyMapping.PrimaryKey != null)
                {
                    result = (int?)PropertyMapping.GetPropertyValue(this, PropertyMapping.PrimaryKey.PropertyName);
                }
                return result;
            }
            set
            {
                if (PropertyMapping.PrimaryKey != null)
                {
                    PropertyMapping.SetPropertyValue(this, PropertyMapping.PrimaryKey.PropertyName, value);
                }
            }
        }

        #endregion

        #endregion

        #region Overrided methods

        /// <summary>
        /// With key 12 the result is the type name directly followed by "12", with no separator.
        /// Without a key value it is the type name followed by " - New".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}{1}", typeof(T).Name, 
                !PrimaryKeyValue.HasValue?" - New":PrimaryKeyValue.ToString());
        }       

        #endregion

        #region Public methods

        #region Save()

        /// <summary>
        /// The cast selects IFactory.Save, which casts the object back to T before saving, so an
        /// object that is not a T fails there.
        /// </summary>
        public virtual CommandResultInfo Save()
        {
            return ((IBusinessObject)this).Factory.Save(this);
        }

        public void BuildSaveCommands(CommonCommandManager commandManager)
        {
            this.Factory.BuildSaveCommands(this as T, commandManager);
        }

        #endregion

        #region Delete()

        public virtual CommandResultInfo Delete()
        {
            return ((IBusinessObject)this).Factory.Delete((IBusinessObject)this);
        }

        public void BuildDeleteCommands(CommonCommandManager commandManager)
        {
            this.Factory.BuildDeleteCommands(this as T, commandManager);
        }

        #endregion

        #region SetProperty()

        public void SetProperty(string propertyName, object value)
        {
            PropertyMapping.SetPropertyValue(this, propertyName, value);
        }

        #endregion

        #region GetProperty()

        public object GetProperty(string propertyName)
        {
            return PropertyMapping.GetPropertyValue(this, propertyName);
        }

        #endregion

        #region Clone()

        /// <summary>
        /// Builds a fresh T and copies each editable mapped property whose PropertyInfo was
        /// reflected from T itself. Properties reached through other types are skipped. Values are
        /// moved by reference through the mapping, so referenced objects are shared with the copy.
        /// </summary>
        public virtual object Clone()
        {            
            T result = (T)Activator.CreateInstance(typeof(T));
            foreach (IMetaInfo info in EntityInfo<T>.Current)
            {
                if (info.IsEditable && info.Property.ReflectedType.Equals(typeof(T)))
                {                    
                    object itemValue = EntityInfo<T>.Current.GetPropertyValue(this, info.PropertyName);
                    EntityInfo<T>.Current.SetPropertyValue(result, info.PropertyName, itemValue);
                }
            }
            return result;
        }

        #endregion

        #region Equals()

        /// <summary>
        /// Objects with a key are equal when their keys match. Keyless objects are equal only to
        /// themselves, so two unsaved instances with the same data differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            T otherItem = obj as T;
            if (otherItem == null)
            {
                return false;
            }
            if(PrimaryKeyValue==null)
            {
                return otherItem.PrimaryKeyValue == null && object.ReferenceEquals(this, otherItem);
            }
            return PrimaryKeyValue.Equals(otherItem.PrimaryKeyValue);
        }

        #endregion

        #region GetHashCode()

        /// <summary>
        /// Consistent with Equals: every keyless object hashes to 0, and a key of 5 gives 185.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;          
            if(PrimaryKeyValue != null)
            {
                result = PrimaryKeyValue.Value * 37;
            }            
            return result;
        }

        #endregion

        #endregion

        #region IEntity members

        /// <summary>
        /// Reads 0 when there is no key value. Setting ID writes the key through the mapping, and
        /// any int, including 0, becomes a non-null key.
        /// </summary>
        public virtual int ID
        {
            get 
            {
                return PrimaryKeyValue == null ? 0 : PrimaryKeyValue.Value;
            }
            set
            {
                PrimaryKeyValue = value;
            }
        }

        public virtual string EntityTitle
        {
            get { return ToString(); }
        }

        #endregion

        #region IBusinessObject members

        IFactory IBusinessObject.Factory
        {
            get { return Factory; }
        }

        public IBusinessObject CreateInstance()
        {
            return Activator.CreateInstance<T>();
        }

        public IPropertyMapping PropertyMapping
        {
            get { return EntityInfo<T>.Current; }
        }

        #endregion

        #region Obsolete methods

        public int GetCount()
        {
            return Factory.GetCount();
        }

        #endregion

        #region Virtual properties

        public virtual IBaseEntityConfig Config
        {
            get
            {
                return null;
            }
        }

        #endregion
    }
}
