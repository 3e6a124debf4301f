namespace norteNia.Core.EventArguments
{
  using System;

  /// <summary>
  /// Event arguments carrying one item.
  /// </summary>
  public class EventArgs<T> : EventArgs
  {
    private readonly T item;

    public EventArgs(T item)
    {
      this.item = item;
    }

    public T Item
    {
      get { return item; }
    }
  }
}
