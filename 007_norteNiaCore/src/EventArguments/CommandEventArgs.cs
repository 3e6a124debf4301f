/*
 * Event data carrying an item of type T plus a RollBack flag that handlers can set.
 */
namespace norteNia.Core.EventArguments
{
  using System;

  public class CommandEventArgs<T> : EventArgs<T>
  {
    private bool rollBack;

    public CommandEventArgs(T item)
      : base(item)
    {
    }

    public bool RollBack
    {
      get { return rollBack; }
      set { rollBack = value; }
    }
  }
}
