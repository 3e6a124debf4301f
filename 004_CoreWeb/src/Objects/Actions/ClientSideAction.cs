/*
 * An action whose DoAction does nothing on the server.
 */
using norteNia.BLL.Actions;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Actions
{
    public class ClientSideAction : AbstractAction
	{
		public override void DoAction()
		{
			
		}
	}

	
}
