/*
 * Select whether an import continues past errors and whether existing items are replaced.
 */
namespace Core.Web.Objects.Handlers.Import
{
	public enum ImportErrorMode
	{
		IgnoreErrors = 0,
		StopAfterFirstError = 1
	}
	
	public enum ImportOverrideMode
	{
		OvverideExisting = 0,
		ImportOnlyNew = 1
	}
}
