/*
 * Holds one process-wide AuthorityLevel collection in a static instance made by the static
 * initializer; Instance reads and replaces it under syncRoot.
 */
using System;
using Core.DBO.Entity.Security;
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public class AuthorityLevelsCollection : StaticEntityCollection<AuthorityLevel>
    {
        private static AuthorityLevelsCollection instance = new AuthorityLevelsCollection();

        protected static readonly Object syncRoot = new Object();

        public static AuthorityLevelsCollection Instance
        {
            get
            {
                lock (syncRoot)
                {
                    return instance;
                }
            }
            // The lock guards only the reference swap; reads and writes on the collection's
            // contents are not synchronized here.
            set
            {
                lock (syncRoot)
                {
                    instance = value;
                }
            }
        }

        public AuthorityLevelsCollection()
            : base()
        { }
    }
}
