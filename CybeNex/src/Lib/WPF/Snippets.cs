#region Using Directives

using System;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

#endregion

namespace CybeNex.Lib.WPF
{
	/// <summary>
	/// A nice collection of static tools for WPF
	/// </summary>
	public static class Snippets
	{
		public static ToolTip CreateNewStringToolTip(string strToolTipContent, int height, int width)
		{
			var tooltipControl = new TextBlock();
			
			// Zero or negative sizes leave the TextBlock's size unset, so it takes its size from
			// the content.
			if (height > 0)
				tooltipControl.Height = height;
			
			if (width > 0)
				tooltipControl.Width = width;
			
			// Wrapping lets long text break across lines inside a fixed width rather than being
			// clipped.
			tooltipControl.TextWrapping = TextWrapping.Wrap;
			tooltipControl.Text = strToolTipContent;
			
			return new ToolTip { Content = tooltipControl };
		}

        public static bool IsMouseCursorOverWPFormWindow(Window wpfWindow)
        {
            if (wpfWindow != null)
            {
                // Cursor.Position is in screen pixels, while Left, Top, Width and Height are WPF
                // device-independent units, so the cursor is converted to those units first.
                var currentCursorPos = System.Windows.Forms.Cursor.Position;
                var cursorPoint = new Point(currentCursorPos.X, currentCursorPos.Y);
                var presentationSource = PresentationSource.FromVisual(wpfWindow);
                if (presentationSource != null && presentationSource.CompositionTarget != null)
                    cursorPoint = presentationSource.CompositionTarget.TransformFromDevice.Transform(cursorPoint);
                var topLeft = new Point(wpfWindow.Left, wpfWindow.Top);
                // Width and Height are NaN on a window sized to its content, so the rendered
                // ActualWidth and ActualHeight are used instead.
                Size size = new Size(wpfWindow.ActualWidth, wpfWindow.ActualHeight);
                var wpfWindowRectangle = new Rect(topLeft, size);
                return wpfWindowRectangle.Contains(cursorPoint);
            }
            return false;
        }

		public static ComboBoxItem CreateAComboBoxItem(string strContent, object tag)
		{
			// Returns null when the content is null or empty, or when the tag is null. Callers
			// must check for this before adding the item.
			if (!string.IsNullOrEmpty(strContent) && tag != null)
			{
				return new ComboBoxItem()
				{
					Content = strContent,
					Tag = tag,
				};
			}

			return null;
		}

		/// <summary>
		/// Creates a new WPF Image based on a given resource path string, not embedded.
		/// </summary>
		/// <param name="strRelativeResourceUri">looks like "/Images/ph_icon.ico"</param>
		/// <param name="ImageHeight">Image Height</param>
		/// <param name="ImageWidth">Image Width</param>
		/// <returns></returns>
		public static Image CreateWPFImageFromRelativeResourceUri(
			string strRelativeResourceUri,
			int ImageHeight, int ImageWidth)
		{
			// Returns null for a null or empty path, so callers must check the result.
			if (!string.IsNullOrEmpty(strRelativeResourceUri))
			{
				//Loading Resources
				var img_ = new Image();
				var bi_ = new BitmapImage();
				// UriSource must be set between BeginInit and EndInit. Setting it after EndInit
				// has no effect on the loaded image.
				bi_.BeginInit();
				bi_.UriSource =
					new Uri(strRelativeResourceUri, UriKind.Relative);
				bi_.EndInit();

				//Working Properties
				img_.Stretch = Stretch.Fill;
				img_.Height = ImageHeight;
				img_.Width = ImageWidth;
				img_.Source = bi_;

				return img_;
			}

			return null;
		}

        ///<summary>
        /// Gets the 32-bit unmanaged pointer to the main handle of the window 
        /// encapsulated in a WindowInteropHelper instance
        ///</summary>
        public static IntPtr GetHandleForWPFWindow(Window window)
        {
            // Handle is IntPtr.Zero until the window's native handle exists, for example before
            // the window is first shown.
            var interopHelperObject = new WindowInteropHelper(window);
            return interopHelperObject.Handle;
        }

        ///<summary>
        /// Sets the user-provided handle of the owner of the window whose <see cref="WindowInteropHelper.Owner"/> 
        /// has been set to this instance.
        ///</summary>
        public static void SetOwnerForWPFWindow(Window window,IntPtr hOwnerWnd)
        {
            var interopHelperObject = new WindowInteropHelper(window);
            interopHelperObject.Owner = hOwnerWnd;
        }

        ///<summary>
        /// Add to the list of functions that process messages for this window. 
        /// You can have multiple hook functions, each of which gets a chance to 
        /// process each message.
        ///</summary>
        public static void SetMessageHookForWPFWindow(Window window, HwndSourceHook hook)
        {
            var interopHelperObject = new WindowInteropHelper(window);
            // FromHwnd returns null when the window has no handle yet, so AddHook would then
            // throw. Call this only once the window is shown or its SourceInitialized event has
            // fired.
            var windowSource = HwndSource.FromHwnd(interopHelperObject.Handle);
            windowSource.AddHook(hook);
        }
    }
}
