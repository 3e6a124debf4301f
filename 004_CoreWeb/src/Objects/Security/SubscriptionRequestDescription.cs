using System;

namespace Core.Web.Objects.Security
{
    /// <summary>
    /// Stored in session when a visitor is sent to buy a subscription, so the subscription page
    /// knows what was requested. EntityType is the runtime type, and the titles are empty for types
    /// other than Product, Category and ContentPage.
    /// </summary>
    public class SubscriptionRequestDescription
    {
        /// <summary>
        /// Gets or sets the id of the entity that is protected by subscription.
        /// </summary>
        /// <value>The id of the entity.</value>
        public int EntityID { get; set; }

        /// <summary>
        /// Gets or sets the type of the entity that is protected by subcsription.
        /// </summary>
        /// <value>The type of the entity.</value>
        public Type EntityType { get; set; }

        /// <summary>
        /// Gets the title of the entity to subscribe for.
        /// </summary>
        /// <value>The title.</value>
        public string EntityTitle { get; set; }

        /// <summary>
        /// Gets the type of the entity to subscribe for.
        /// </summary>
        /// <value>The type of the entity.</value>
        public string EntityTypeTitle { get; set; }
    }
}
