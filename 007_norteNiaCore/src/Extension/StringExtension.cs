namespace norteNia.Core.Extension
{
  using System;
  using System.Text.RegularExpressions;

  /// <summary>
  /// StringExtension
  /// </summary>
  public static class StringExtension
  {
    private const string Vowels = "aeiouAEIOU";

    /// <returns>The string, or an empty string for null.</returns>
    public static string NullSafe(this string value)
    {
      return value ?? string.Empty;
    }

    /// <returns>The string, or defaultValue when it is null or empty.</returns>
    public static string NullSafe(this string value, string defaultValue)
    {
      return string.IsNullOrEmpty(value) ? defaultValue : value;
    }

    /// <returns>true for null or an empty string.</returns>
    public static bool IsStringEmpty(this string value)
    {
      return string.IsNullOrEmpty(value);
    }

    public static bool IsStringNotEmpty(this string value)
    {
      return !string.IsNullOrEmpty(value);
    }

    public static bool IsEmpty(this string value)
    {
      return string.IsNullOrEmpty(value);
    }

    public static bool IsNotEmpty(this string value)
    {
      return !string.IsNullOrEmpty(value);
    }

    /// <returns>The indefinite article for the word: "an" before a vowel, "a" otherwise.</returns>
    public static string Article(this string word)
    {
      return !string.IsNullOrEmpty(word) && Vowels.IndexOf(word[0]) >= 0 ? "an" : "a";
    }

    /// <returns>The English plural: "Category" gives "Categories", "Address" gives "Addresses".</returns>
    public static string Plural(this string word)
    {
      if (string.IsNullOrEmpty(word))
      {
        return string.Empty;
      }

      if (Regex.IsMatch(word, "[^aeiouAEIOU][yY]$"))
      {
        return word.Substring(0, word.Length - 1) + "ies";
      }

      if (Regex.IsMatch(word, "(s|x|z|ch|sh)$", RegexOptions.IgnoreCase))
      {
        return word + "es";
      }

      return word + "s";
    }

    /// <returns>"ProductKit" gives "Product Kit".</returns>
    public static string WordsFromPascalCase(this string value)
    {
      return Regex.Replace(value ?? string.Empty, "(?<=[a-z0-9])([A-Z])|(?<=[A-Z])([A-Z][a-z])", " $1$2");
    }

    /// <returns>The enum value named by the string (case-sensitive).</returns>
    public static T ToEnum<T>(this string value)
    {
      return (T)Enum.Parse(typeof(T), value);
    }
  }
}
