/*
 * A list view row that keeps a reference to the service it shows.
 */
using System.Windows.Forms;

namespace DorvaTro
{
	public class ListViewItemService : ListViewItem
	{
		public SolneDorService ParentService;
		
		public ListViewItemService()
		{
		}
	}
}
