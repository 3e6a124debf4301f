namespace norteNia.Core.Helper
{
  using System;

  /// <summary>
  /// Base for classes holding resources: Dispose calls Dispose(true) once, the finalizer
  /// Dispose(false).
  /// </summary>
  public abstract class DisposableResource : IDisposable
  {
    private bool disposed;

    ~DisposableResource()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      if (!disposed)
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }
    }

    protected virtual void Dispose(bool disposing)
    {
      disposed = true;
    }
  }
}
