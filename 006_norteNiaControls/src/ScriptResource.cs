using System;

namespace norteNia.Controls
{
    /// <summary>
    /// Designates a JScript resource used by a custom server control.
    /// </summary>
    public class ScriptResource : IEquatable<ScriptResource>
    {
        private Type type;
        private string name;

        /// <summary>
        /// Gets or sets the type that is used as the basis for locating the resource.
        /// The type's assembly will be searched for the embedded resource.
        /// </summary>
        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the name of the embedded resource (e.g. Scripts.whatever.js).
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Initializes a new instance of the ScriptResource class.
        /// </summary>
        public ScriptResource()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ScriptResource class given a Type and resource name.
        /// </summary>
        /// <param name="type">A type whose assembly is used for finding the specified resource.</param>
        /// <param name="name">The name of the script resource.</param>
        public ScriptResource(Type type, string name)
        {
            this.type = type;
            this.name = name;
        }

        /// <summary>
        /// Two resources are equal when both Type and Name match, and either one may be null on
        /// both sides.
        /// </summary>
        public bool Equals( ScriptResource scriptResource )
        {
            if( scriptResource == null )
            {
                return false;
            }

            return Equals( type, scriptResource.type ) &&
                Equals( name, scriptResource.name );
        }

        public override bool Equals( object obj )
        {
            if( ReferenceEquals( this, obj ) )
            {
                return true;
            }

            return Equals( obj as ScriptResource );
        }

        /// <summary>
        /// The hash uses only Name, which stays consistent with Equals because equal resources
        /// always share a name; resources of different types with one name just collide.
        /// </summary>
        public override int GetHashCode()
        {
            if ( name == null )
                return 0;
            return name.GetHashCode();
        }
    }
}
