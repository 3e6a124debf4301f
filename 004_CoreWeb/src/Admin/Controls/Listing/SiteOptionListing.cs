/*
 * Lists the site options of the module currently held in the shared entity storage. OnInit hooks
 * the grid's data-retrieving event, so the module condition is rebuilt before each load from
 * whichever module is current at that moment.
 */
using System;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.SiteOptions;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for SiteOptionListing.
	/// </summary>
	public class SiteOptionListing : Objects.Controls.CoreListingControl<SiteOption>
	{
		#region Fields
		#region Filter Controls
		protected Objects.Controls.FilterTextBox SearchBox;
		#endregion
		#endregion
		#region Properties
		/// <summary>
		/// -1 when no module is current, so the grid's condition then uses -1.
		/// </summary>
		public int CurrentModuleID { get { return CurrentModule != null ? CurrentModule.ModuleID.Value : -1; } }

		public Module CurrentModule
		{
			get
			{
				return Global.EntityStorage.GetBean<Module>().CurrentItem;
			}
		}
		#endregion
		#region EventHandler
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			Grid.DataRetriving += DataRetrievingHandler;
		}
		protected void DataRetrievingHandler(object sender, EventArgs e)
		{
			Grid.DefaultCondition = Expression.Equal("Module.ModuleID", CurrentModuleID);
		}
		#endregion
	}
}
