/*
 * Holds the menu as a list of named sections, each listing items with an id, name and price.
 */
using System.Collections;

namespace POSSession
{
	public class SubMenuClass
	{
		public string subMenuName;
		public ArrayList subMenuContents = new ArrayList();
	}

	public class MenuClass
	{
		public ArrayList anaMenu = new ArrayList();
	}

	public class MenuContentPair
	{
		public string menuContentName;
		public int menuContentId;
		/// <summary>
		/// Kept as text, unparsed.
		/// </summary>
		public string menuContentPrice;

		public MenuContentPair(int id, string name, string price)
		{
			menuContentId = id;
			menuContentName = name;
			menuContentPrice = price;
		}
	}
}
