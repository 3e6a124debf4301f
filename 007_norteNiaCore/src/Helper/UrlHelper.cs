namespace norteNia.Core.Helper
{
  using System;
  using System.IO;

  /// <summary>
  /// Maps application paths ("~/Files/a.jpg", "Config/Core/x.xml") to file paths under the
  /// application root.
  /// </summary>
  public class UrlHelper
  {
    private const string ApplicationRoot = "~";

    public string ToServerPath(string path)
    {
      // In a web application the base directory is the site root.
      string root = AppDomain.CurrentDomain.BaseDirectory;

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
