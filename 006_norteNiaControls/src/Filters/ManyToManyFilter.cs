namespace norteNia.Controls.Filters
{
	using norteNia.DAL.Attributes;
	using norteNia.DAL.BusinessObjects;
	using norteNia.DAL.MetaData;
	using norteNia.DAL.Queries;
	using norteNia.DAL.Queries.Expressions;

	/// <typeparam name="MainEntityType">The type of the main entity type.</typeparam>
	/// <typeparam name="RelatedEntityType">The type of the related entity type.</typeparam>
	/// <typeparam name="BindingEntityType">The type of the binding entity type.</typeparam>
	public class ManyToManyFilter<MainEntityType, RelatedEntityType, BindingEntityType> : FilterDropDownList
		where MainEntityType : class, IBusinessObject, new()
		where RelatedEntityType : class, IBusinessObject, new()
		where BindingEntityType : class, IBusinessObject, new()
	{
		private EntityBindingInfo entityBindingInfo;

		/// <summary>
		/// Gets or sets a value indicating whether [reversed binding entity].
		/// </summary>
		/// <value><c>true</c> if [reversed binding entity]; otherwise, <c>false</c>.</value>
		public bool ReversedBindingEntity { get; set; }

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"></see> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);

			// ReversedBindingEntity must be set before Init, since the binding info is read only
			// once here.
			entityBindingInfo = EntityBindingInfo.LoadBindingInfo<BindingEntityType>(ReversedBindingEntity);
			// The list shows main entities. The filter then matches related entities linked
			// through the binding entity.
			Factory = Factory<MainEntityType>.Current;
		}

		/// <summary>
		/// Gets the filter expression.
		/// </summary>
		/// <value>The filter expression.</value>
		public override ICriterion FilterExpression
		{
			get
			{
				if (string.IsNullOrEmpty(SelectedValue))
				{
					return null;
				}

				int value;
				if (!int.TryParse(SelectedValue, out value))
				{
					return null;
				}

				// Builds a subquery. Example: selecting main entity 5 gives "related key IN
				// (SELECT related key FROM binding WHERE main key = 5)".
				SelectQuery query = new SelectQuery(true);
				query.Mapping = EntityInfo<BindingEntityType>.Current;
				query.AddColumn(entityBindingInfo.RelatedEntityPrimaryKeyPropertyName);
				query.AddWhereClause(Expression.Equal(entityBindingInfo.MainEntityPrimaryKeyPropertyName, value));
				return Expression.In(EntityInfo<RelatedEntityType>.Current.PrimaryKey.PropertyName, query);
			}
		}
	}
}
