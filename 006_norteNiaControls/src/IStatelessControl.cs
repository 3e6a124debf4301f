/*
 * Contract for controls that can be told to bind data on demand.
 */
namespace norteNia.Controls {
	public interface IStatelessControl {
		void ForceDataBind();
	}
}
