namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page that shows an order being made, with its grand total.
    /// </summary>
    public interface IOrderPage
    {
        decimal GrandTotal { get; }
    }
}
