namespace norteNia.Core.IoC
{
    using System.Collections.Generic;
    using System.Web;
    using norteNia.Core.Format;
    using norteNia.Core.Reflection;
    using norteNia.Core.Utilities;
    using Unity;

    /// <summary>
    /// Service locator over a Unity container. Registrations go to the application container;
    /// instances given to Inject go to a child container of the current request (or of the current
    /// thread outside a request), so they do not flow to other requests or new threads.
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

        [System.ThreadStatic]
        private static IUnityContainer threadContainer;

        /// <summary>
        /// Application container where the types are registered.
        /// </summary>
        public static IUnityContainer Container
        {
            get { return container; }
        }

        private static IUnityContainer Current
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null)
                {
                    if (threadContainer == null)
                    {
                        threadContainer = Container.CreateChildContainer();
                    }

                    return threadContainer;
                }

                IUnityContainer requestContainer = context.Items[itemsKey] as IUnityContainer;
                if (requestContainer == null)
                {
                    requestContainer = Container.CreateChildContainer();
                    context.Items[itemsKey] = requestContainer;
                }

                return requestContainer;
            }
        }

        public static T Resolve<T>()
        {
            return Current.Resolve<T>();
        }

        public static T Resolve<T>(string name)
        {
            return Current.Resolve<T>(name);
        }

        public static IEnumerable<T> ResolveAll<T>()
        {
            return Current.ResolveAll<T>();
        }

        /// <summary>
        /// Later resolutions of T in the current request (or thread) return this instance.
        /// </summary>
        public static void Inject<T>(T instance)
        {
            Current.RegisterInstance<T>(instance);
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
                threadContainer = null;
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
            return result;
        }
    }
}
