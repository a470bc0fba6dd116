// Stand-in for Infragistics.Windows.Controls.Events (Infragistics WPF, commercial): the base of
// the events that can be cancelled.
using System.Windows;

namespace Infragistics.Windows.Controls.Events
{
	public class CancelableRoutedEventArgs : RoutedEventArgs
	{
		public bool Cancel { get; set; }
	}
}
