using System.Collections;
using System.Windows.Forms;

namespace DorvaTro
{
	/// <summary>
	/// Sorts ListView rows by the text of one subitem, ignoring case. Set SortColumn and Order,
	/// then call Sort on the list.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		
		private int ColumnToSort;
		
		private SortOrder OrderOfSort;
		
		private CaseInsensitiveComparer ObjectCompare;
		
		public ListViewColumnSorter()
		{
			
			ColumnToSort = 0;

			
			OrderOfSort = SortOrder.None;

			
			ObjectCompare = new CaseInsensitiveComparer();
		}
		
		/// <summary>
		/// The comparison is on text, so "10" sorts before "9". A row with no subitem at SortColumn
		/// throws. With Order None, every pair compares equal.
		/// </summary>
		public int Compare(object x, object y)
		{
			int compareResult;
			ListViewItem listviewX, listviewY;

			// Cast the objects to be compared to ListViewItem objects
			listviewX = (ListViewItem)x;
			listviewY = (ListViewItem)y;

			// Compare the two items
			compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);

			// Calculate correct return value based on object comparison
			if (OrderOfSort == SortOrder.Ascending)
			{
				// Ascending sort is selected, return normal result of compare operation
				return compareResult;
			}
			else if (OrderOfSort == SortOrder.Descending)
			{
				// Descending sort is selected, return negative result of compare operation
				return (-compareResult);
			}
			else
			{
				// Return '0' to indicate they are equal
				return 0;
			}
		}
		
		public int SortColumn
		{
			set
			{
				ColumnToSort = value;
			}
			get
			{
				return ColumnToSort;
			}
		}
		
		public SortOrder Order
		{
			set
			{
				OrderOfSort = value;
			}
			get
			{
				return OrderOfSort;
			}
		}
		
	}
}
