/*
 * Supplies the content-page texts and key property to the generic reindex run in ReindexCommand: a
 * configured start template, a configured completion message, and "Reference" as the name
 * property.
 */
using norteNia.Core.Commands.Progress;
using norteNia.DAL.BusinessObjects;

using Core.Web.Constants.UI;


namespace Core.Web.Objects.Import
{
	public class ContentPageReindexCommand : ReindexCommand<Core.DBO.Entity.Content.ContentPage>
	{
		protected override string ReindexStartedTemplate
		{
			get { return norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>.Current.ContentPageReindexingStartedTemplate; }
		}

		protected override string ReindexSucceededMessage
		{
			get { return norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>.Current.ContentPageReindexingCompletedMessage; }
		}

		protected override string NameProperty
		{
			get { return "Reference"; }
		}
	}
}
