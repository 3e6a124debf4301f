namespace norteNia.Core.IoC
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using norteNia.Core.Config;
    using norteNia.Core.Format;
    using norteNia.Core.Reflection;
    using norteNia.Core.Utilities;
    using Unity;

    /// <summary>
    /// Service locator over a Unity container. Types are registered on Container; instances given
    /// to Inject are kept for the current request (or the current thread outside a request), so
    /// they do not flow to other requests or new threads.
    /// The core's own implementations are registered from the start; the application registers
    /// its types on Container.
    /// </summary>
    public static class IoC
    {
        /// <summary>
        /// Name of the formatter that always uses English formats (e.g. amounts sent to payment providers).
        /// </summary>
        public const string EnglishFormatterName = "en";

        private static readonly object itemsKey = new object();

        private static readonly object syncRoot = new object();

        private static IUnityContainer container = CreateContainer();

        [ThreadStatic]
        private static Dictionary<Type, object> threadInstances;

        /// <summary>
        /// Application container where the types are registered.
        /// </summary>
        public static IUnityContainer Container
        {
            get { return container; }
        }

        /// <summary>
        /// Instances injected for the current request, or for the current thread outside a request.
        /// </summary>
        private static Dictionary<Type, object> Injected
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null)
                {
                    return threadInstances ?? (threadInstances = new Dictionary<Type, object>());
                }

                Dictionary<Type, object> requestInstances = context.Items[itemsKey] as Dictionary<Type, object>;
                if (requestInstances == null)
                {
                    requestInstances = new Dictionary<Type, object>();
                    context.Items[itemsKey] = requestInstances;
                }

                return requestInstances;
            }
        }

        public static T Resolve<T>()
        {
            object instance;
            if (Injected.TryGetValue(typeof(T), out instance))
            {
                return (T)instance;
            }

            return Container.Resolve<T>();
        }

        public static T Resolve<T>(string name)
        {
            return Container.Resolve<T>(name);
        }

        public static IEnumerable<T> ResolveAll<T>()
        {
            return Container.ResolveAll<T>();
        }

        /// <summary>
        /// Later resolutions of T in the current request (or thread) return this instance.
        /// </summary>
        public static void Inject<T>(T instance)
        {
            Injected[typeof(T)] = instance;
        }

        /// <summary>
        /// Drops every registration the application made; the core's own ones are made again.
        /// </summary>
        public static void Reset()
        {
            lock (syncRoot)
            {
                container.Dispose();
                container = CreateContainer();
            }
        }

        private static IUnityContainer CreateContainer()
        {
            IUnityContainer result = new UnityContainer();
            result.RegisterType<IObjectFormatter, DefaultFormatProvider>();
            result.RegisterType<IMoneyFormatter, DefaultFormatProvider>();
            result.RegisterInstance<IObjectFormatter>(EnglishFormatterName, new DefaultFormatProvider(EnglishFormatterName));
            result.RegisterType<IPropertyAccessor, PropertyAccessor>();
            result.RegisterType<IImageUtility, ImageUtility>();
            result.RegisterType<IConfigurationManager, DefaultConfigurationManager>();
            return result;
        }
    }
}
