/*
 * Defines a callback that receives an ITreeService together with the current HttpRequest and
 * HttpResponse.
 */
namespace norteNia.ExtendedControls.Tree.Service
{
	using norteNia.Core.Ajax;
	using System.Web;
	
	public delegate void ServiceRequestHandler(ITreeService service,HttpRequest request,HttpResponse response);
}
