namespace norteNia.Controls
{
    /// <summary>
    /// The side a button is placed on.
    /// </summary>
    public enum HorizontalAlignment
    {
        Left
    }
}
