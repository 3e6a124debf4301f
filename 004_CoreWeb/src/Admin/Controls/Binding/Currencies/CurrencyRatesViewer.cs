using Core.DBO.Entity.Currencies;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.Currencies
  {
  /// <summary>
  /// This is the binding viewer control between currencies and their rates
  /// </summary>
  public class CurrencyRatesViewer : BindingViewerControl<Currency, Currency, CurrencyRate>
    {
    /// <summary>
    /// Backing store for the ParentCurrencyIsSource property.
    /// </summary>
    private bool parentCurrencyIsSource;

    /// <summary>
    /// Gets or sets whether the parent's currency should be used as a source (or target) for rates binding.
    /// </summary>
    public bool ParentCurrencyIsSource
      {
      get
        {
        return this.parentCurrencyIsSource;
        }

      set
        {
        this.parentCurrencyIsSource = value;
        // All four names must swap together. For example, when the parent is the source, main is
        // SourceCurrency and related is DestinationCurrency; otherwise the reverse.
        this.MainEntityPrimaryKeyPropertyName = this.GetMainEntityPrimaryKeyPropertyName(this.parentCurrencyIsSource);
        this.RelatedEntityPrimaryKeyPropertyName = this.GetRelatedEntityPrimaryKeyPropertyName(this.parentCurrencyIsSource);
        this.MainEntityPropertyName = this.GetMainEntityPropertyName(this.parentCurrencyIsSource);
        this.RelatedEntityPropertyName = this.GetRelatedEntityPropertyName(this.parentCurrencyIsSource);
        }
      }

    /// <summary>
    /// Gets the value for the MainEntityPropertyName property.
    /// </summary>
    /// <param name="parentCurrencyIsSource">Value indicating whether the parent's currency should be used as a source
    /// (or target) for rates binding.</param>
    /// <returns>Returns the value for MainEntityPropertyName</returns>
    private string GetMainEntityPropertyName(bool parentCurrencyIsSource)
      {
      // When the parent is not the source, it is the destination of the rate.
      if (parentCurrencyIsSource == false)
        {
        return "DestinationCurrency";
        }
      else
        {
        return "SourceCurrency";
        }
      }

    /// <summary>
    /// Gets the value for the RelatedEntityPropertyName property.
    /// </summary>
    /// <param name="parentCurrencyIsSource">Value indicating whether the parent's currency should be used as a source
    /// (or target) for rates binding.</param>
    /// <returns>
    /// Returns the value for RelatedEntityPropertyName.
    /// </returns>
    private string GetRelatedEntityPropertyName(bool parentCurrencyIsSource)
      {
      if (parentCurrencyIsSource == false)
        {
        return "SourceCurrency";
        }
      else
        {
        return "DestinationCurrency";
        }
      }

    /// <summary>
    /// Gets the main entity ID.
    /// </summary>
    /// <param name="parentCurrencyIsSource">Value indicating whether the parent's currency should be used as a source
    /// (or target) for rates binding.</param>
    /// <returns>Returns the main entity ID property name.</returns>
    private string GetMainEntityPrimaryKeyPropertyName(bool parentCurrencyIsSource)
      {
      // These key paths must match the property names chosen for the same direction.
      if (parentCurrencyIsSource == false)
        {
        return "DestinationCurrency.CurrencyID";
        }
      else
        {
        return "SourceCurrency.CurrencyID";
        }
      }

    /// <summary>
    /// Gets the related entity ID.
    /// </summary>
    /// <param name="parentCurrencyIsSource">Value indicating whether the parent's currency should be used as a source
    /// (or target) for rates binding.</param>
    /// <returns>Returns the related entity ID.</returns>
    private string GetRelatedEntityPrimaryKeyPropertyName(bool parentCurrencyIsSource)
      {
      if (parentCurrencyIsSource == false)
        {
        return "SourceCurrency.CurrencyID";
        }
      else
        {
        return "DestinationCurrency.CurrencyID";
        }
      }
    }
  }
