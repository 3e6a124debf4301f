namespace norteNia.Core.Bootstrapper
{
  /// <summary>
  /// First step of the application's start: gives it a new IoC container with the core's own
  /// registrations, on which the application then registers its types.
  /// </summary>
  public static class Bootstrapper
  {
    public static void Run()
    {
      IoC.IoC.Reset();
    }
  }
}
