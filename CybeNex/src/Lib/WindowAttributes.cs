#region Using Directives

using System;

#endregion

namespace CybeNex.Lib
{
	/// <summary>
	/// Owner, size, position and title to apply to a window when a WindowManager shows it. A
	/// value left at its default is not applied.
	/// </summary>
	public class WindowAttributes
	{
		public WindowAttributes()
		{
			hWndOwner = IntPtr.Zero;
			Height = 0;
			Width = 0;
			// Zero is a valid screen coordinate, so Int32.MinValue marks the position as unset.
			Left = Int32.MinValue;
			Top = Int32.MinValue;
			Title = null;
		}

		/// <summary>
		/// Native handle of the owner window; IntPtr.Zero leaves the owner unset.
		/// </summary>
		public IntPtr hWndOwner { get; set; }

		/// <summary>
		/// Height of the window; 0 leaves it unset.
		/// </summary>
		public double Height { get; set; }

		/// <summary>
		/// Width of the window; 0 leaves it unset.
		/// </summary>
		public double Width { get; set; }

		/// <summary>
		/// Left edge of the window; Int32.MinValue leaves it unset.
		/// </summary>
		public int Left { get; set; }

		/// <summary>
		/// Top edge of the window; Int32.MinValue leaves it unset.
		/// </summary>
		public int Top { get; set; }

		/// <summary>
		/// Title of the window; null or empty leaves it unset.
		/// </summary>
		public string Title { get; set; }
	}
}
