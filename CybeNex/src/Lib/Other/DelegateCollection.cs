#region Using Directives

using System.Windows;

#endregion

namespace CybeNex.Lib.Other
{
	/// <summary>
	/// Delegate shapes shared across the library, so that callers can build them from lambdas
	/// without declaring their own.
	/// </summary>
	public static class DelegateCollection
	{
		/// <summary>
		/// A function without parameters that returns an object.
		/// </summary>
		public delegate object Obj_Func();

		/// <summary>
		/// A function that acts on one WPF window and returns whether it succeeded. The window
		/// may be null when there is none to act on.
		/// </summary>
		public delegate bool Bool_Param1_Window_Func(Window window);
	}
}
