/*
 * Gives product listings a link paginator type of their own, inheriting everything from
 * LinkPaginator.
 */
using Core.Web.Controls.Common;

namespace Core.Web.Controls.Products
{
	public class DefaultLinkPaginator : LinkPaginator
	{
	}
}
