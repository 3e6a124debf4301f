using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
	{
	/// <summary>
	/// Used to show entity attributes values.
	/// </summary>
	/// <typeparam name="TMainEntity">The main entity.</typeparam>
	/// <typeparam name="TBindingEntity">The binding entity.</typeparam>
	public abstract class EntityAttributesViewer<TMainEntity, TBindingEntity> : EntityAttributeDetailsControl<TMainEntity, TBindingEntity>
    where TMainEntity : class, IBusinessObject, new()
    where TBindingEntity : class, IBusinessObject, new()
		{
		}
	}
