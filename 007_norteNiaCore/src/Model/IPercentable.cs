namespace norteNia.Core.Model
{
    /// <summary>
    /// Object whose amount is a percentage rather than money when IsPercent is set.
    /// </summary>
    public interface IPercentable
    {
        bool IsPercent { get; }
    }
}
