using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelriBex.Common.Utilities
{
	/// <summary>
	/// Fits a program's window to the practice program it runs with (the CoreProduct setting):
	/// its icon, and the text of the menu item that shows that product's background. The caller
	/// hands in its icon and menu item, calls SetBackgroundAndIcons, and takes IconToSet back.
	/// </summary>
	public class DisplayUtils
	{
		private eBelriBexs m_BelriBex;
		private Icon m_IconToSet;
		private MenuItem m_MenuItemToSet;
		private string m_Version = string.Empty;
		private string m_Error = string.Empty;

		public DisplayUtils(eBelriBexs belriBex)
		{
			m_BelriBex = belriBex;
		}

		public Icon IconToSet
		{
			get { return m_IconToSet; }
			set { m_IconToSet = value; }
		}

		/// <summary>
		/// The menu item that shows or hides the product background; none when the window has
		/// no such item.
		/// </summary>
		public MenuItem MenuItemToSet
		{
			get { return m_MenuItemToSet; }
			set { m_MenuItemToSet = value; }
		}

		/// <summary>
		/// The version of the practice program.
		/// </summary>
		public string Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}

		/// <summary>
		/// Why the last SetBackgroundAndIcons failed.
		/// </summary>
		public string Error
		{
			get { return m_Error; }
		}

		/// <summary>
		/// Names the background menu item after the product (Welnenix or Quadero, matched in upper
		/// case as Resource spells them; other products leave it as it is). The product icons are
		/// not part of this code base, so IconToSet keeps the icon the caller handed in. Returns
		/// false, with Error set, when this fails.
		/// </summary>
		public bool SetBackgroundAndIcons(string coreProduct)
		{
			try
			{
				string product = coreProduct.ToUpper();
				if (m_MenuItemToSet != null)
				{
					if (product == Resource.Welnenix)
					{
						m_MenuItemToSet.Text = "Show Welnenix Background";
					}
					else if (product == Resource.Quadero)
					{
						m_MenuItemToSet.Text = "Show Quadero Background";
					}
				}
				return true;
			}
			catch (Exception e)
			{
				m_Error = "Error setting the " + m_BelriBex + " background and icons for " + coreProduct + ": " + e.Message;
				return false;
			}
		}
	}
}
