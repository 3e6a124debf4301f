namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Marks the page that shows a gift voucher.
    /// </summary>
    public interface IGiftVoucherPage
    {
    }
}
