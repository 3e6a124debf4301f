/*
 * Locates and caches the directory that holds the search index. IndexDirectory calls Initialize on
 * first use, and Initialize wraps the path from GetIndexPath. GetIndexPath takes the
 * SearchIndexPath app setting from the IoC-resolved configuration manager, or else a folder named
 * IndexDirectoryName under the base directory. The path string and the DirectoryInfo are cached in
 * separate fields.
 */
using System;
using System.IO;
using System.Web.Hosting;
using norteNia.Core.Extension;
using norteNia.Core.Config;
using norteNia.Core.IoC;

namespace norteNia.Integration.Lucene.Utility
{
    /// <summary>
    /// 索引目录
    /// </summary>
    public static class IndexPath
    {
        /// <summary>
        /// 可通过在Configuration中的AppSettings配置搜索索引目录
        /// </summary>
        public const string SearchIndexPathSettingKey = "SearchIndexPath";
        
        /// <summary>
        /// Read only while no path is cached, so changing it after the first lookup has no effect.
        /// </summary>
        private static string indexDirectoryName = "index";
        public static string IndexDirectoryName
        {
            get
            {
                return indexDirectoryName;
            }
            set
            {
                indexDirectoryName = value;
            }
        }

        private static DirectoryInfo indexDirectory;

        /// <summary>
        /// 索引的路径
        /// </summary>
        public static DirectoryInfo IndexDirectory
        {
            get
            {
                if (indexDirectory == null)
                    Initialize();

                return indexDirectory;
            }
        }
            
        /// <summary>
        /// 初始化索引路径
        /// </summary>
        public static void Initialize()
        {
            // Calling it again rebuilds the DirectoryInfo from the cached path without rereading
            // settings.
            indexDirectory = new DirectoryInfo(GetIndexPath());
        }

        private static string indexPath;

        private static string GetIndexPath()
        {
            if (string.IsNullOrEmpty(indexPath))
            {
                var configuration = IoC.Resolve<IConfigurationManager>().AppSettings[SearchIndexPathSettingKey];
                if (configuration.IsNotEmpty())
                {
                    indexPath = configuration;
                }
                else
                {
                    indexPath = GetDefaultIndexPath();
                }
            }
            return indexPath;
        }

        private static string GetDefaultIndexPath()
        {
            
            string baseDirectory;
            // Under ASP.NET hosting the base is the application root mapped from ~/, and otherwise
            // it is the process's current directory.
            if (HostingEnvironment.IsHosted)
                baseDirectory = HostingEnvironment.MapPath("~/");
            else
                baseDirectory = Environment.CurrentDirectory;

            // For example, a non-hosted process running in C:\app with the default name gets
            // C:\app\index.
            return Path.Combine(baseDirectory,IndexDirectoryName);
        }
    }
}
