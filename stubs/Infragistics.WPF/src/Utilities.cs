// Stand-in for Infragistics.Windows.Utilities (Infragistics WPF, commercial): the visual tree
// helper the code uses.
using System;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows
{
	public static class Utilities
	{
		/// <summary>
		/// The nearest element of this type (or, with allowSubclass, a type derived from it) among
		/// the element and its visual ancestors, or null.
		/// </summary>
		public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool allowSubclass)
		{
			for (DependencyObject element = descendant; element != null; element = VisualTreeHelper.GetParent(element))
			{
				Type elementType = element.GetType();
				if (elementType == type || (allowSubclass && type.IsAssignableFrom(elementType)))
				{
					return element;
				}
			}
			return null;
		}
	}
}
