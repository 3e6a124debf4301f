/*
 * Declares a generic contract for importing items of type T from a file, with listener
 * registration for import-start and per-item-parsed notifications.
 */
using Core.Web.Objects.Handlers.Import;

namespace Core.DataMapping.Import
{
	public interface IEntityImporter<T>
	{
		/// <summary>
		/// Error and override mode values are the enums declared in
		/// Core.Web.Objects.Handlers.Import.
		/// </summary>
		ImportResult<T> ImportItems(string fileName, ImportErrorMode errorMode, ImportOverrideMode overrideMode, string logsDirectory);
		
		void AddImportStartedListener(ImportStartedHandler handler);
		void RemoveImportStartedListener(ImportStartedHandler handler);
		
		void AddItemParsedListener(ItemParsedHandler<T> handler);
		void RemoveItemParsedListener(ItemParsedHandler<T> handler);
	}
	
	public delegate void ItemParsedHandler<T>(object sender, ItemParsedEventArgs<T> e);
	public delegate void ImportStartedHandler(object sender, ImportStartedEventArgs e);
}
