using System.Windows.Forms;
using System.Drawing;

namespace OutlookGTDHelper
{
	public class BlueContextMenuStrip : ContextMenuStrip
	{
		public delegate void ContextMenuClickAction();

		//Show ContextMenuStrip, pass the ClickAction, so a action can be directly invoked without the ugly code of iterating all items in the menu and finding the item with the desired action
		public void Show(Point screenLocation, ContextMenuClickAction action)
		{
			// Stored before the menu opens, so it is in place before any item can be chosen. Each
			// Show replaces the previous action.
			NextAction = action;
			base.Show(screenLocation);
		}
		public ContextMenuClickAction NextAction;
	}
}
