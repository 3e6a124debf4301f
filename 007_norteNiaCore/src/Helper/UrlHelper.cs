namespace norteNia.Core.Helper
{
  using System;
  using System.IO;
  using System.Web.Hosting;

  /// <summary>
  /// Maps application paths ("~/Files/a.jpg", "Config/Core/x.xml") to file paths under the
  /// application root.
  /// </summary>
  public class UrlHelper
  {
    private const string ApplicationRoot = "~";

    public string ToServerPath(string path)
    {
      string root = HostingEnvironment.IsHosted
        ? HostingEnvironment.ApplicationPhysicalPath
        : AppDomain.CurrentDomain.BaseDirectory;

      string relativePath = path;
      if (relativePath.StartsWith(ApplicationRoot))
      {
        relativePath = relativePath.Substring(ApplicationRoot.Length);
      }

      relativePath = relativePath.TrimStart('/', '\\').Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar);

      return Path.Combine(root, relativePath);
    }
  }
}
