namespace Core.DBO.Entity.Security
{
  /// <summary>
  /// Represents a system user
  /// </summary>
  public interface IUser
  {
    /// <summary>
    /// Links a user to its Account; AccountPropertyName names the property that holds it.
    /// </summary>
    Account Account { get; }
    string AccountPropertyName { get; }
  }
}
