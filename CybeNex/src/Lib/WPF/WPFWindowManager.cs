/*
 * Shows, hides and closes WPF windows that a base registry keeps per enum key, and runs each of
 * these calls on the dispatcher's thread. Each public method compares the dispatcher thread with
 * the current thread. Off that thread, it calls itself again through Dispatcher.Invoke with the
 * same arguments, and that second call takes the direct path. ShowWindow and ShowDialog create and
 * register the window, copy the tag and attributes onto it, and return its Tag. HideWindow,
 * CloseWindow and Dispose pass a lambda to RunAction, which applies it to the latest window
 * registered for the key.
 */
#region Using Directives

using System;
using System.Linq;
using CybeNex.Lib.Other;
using CybeNex.Lib.Thread;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

#endregion

namespace CybeNex.Lib.WPF
{
	public class WPFWindowManager : WindowManager
	{
		public WPFWindowManager(Dispatcher dispatcher, WindowType[] windowTypes, bool PerformanceLoad)
			: base(dispatcher, windowTypes, PerformanceLoad)
		{
			if (PerformanceLoad)
			{
				foreach (var winType in windowTypes)
				{
					var instanceCount = GetObjects(winType).Count;
					if (instanceCount == (0x1) &&
						(winType.IsPerformanceLoaded))
					{
					}
				}
			}
		}

		public override object ShowWindow(Enum windowKey, WindowAttributes attributes, object tag)
		{
			//Dispatcher - Checked
			var function = new Other.DelegateCollection.Obj_Func(() =>
			                                                     	{
																		var wpfWindow = CreateInstance(windowKey) as Window;
																		// When AddObject does not accept the window, it is
																		// never shown and the caller gets null.
																		if (this.AddObject(windowKey, wpfWindow))
																		{
																			wpfWindow.Tag = tag;

																			SetAttributesOnWindow(wpfWindow, attributes);

																			wpfWindow.Show();
																			// Show returns at once, so this is the Tag as it
																			// stands right after showing, normally the tag
																			// passed in.
																			var result = wpfWindow.Tag; //you can set it in your application
																			wpfWindow = null; //a bit paranoid..for me.
																			return result;
																		}

																		return null;
			                                                     	});

			// WPF windows may only be touched on their dispatcher's thread, so work runs directly
			// only when the caller is already there.
			if (Dispatcher.Thread == System.Threading.Thread.CurrentThread)
				return function();

			var arguments = new object[] { windowKey, attributes, tag };
			// Invoke blocks until ShowWindow has run again on the dispatcher thread, where the
			// check above succeeds, and hands back its result.
			return Dispatcher.Invoke(new ShowDelegate(ShowWindow), DispatcherPriority.Normal, arguments);
		}

		public override object ShowDialog(Enum windowKey, WindowAttributes attributes, object tag)
		{
			//This thread. -Check
			//Dispatcher       -Check

			var function = new Other.DelegateCollection.Obj_Func( () =>
                {
				    var wpfWindow = CreateInstance(windowKey) as Window;
                    if (this.AddObject(windowKey, wpfWindow))
                    {
                        wpfWindow.Tag = tag;
                        SetAttributesOnWindow(wpfWindow, attributes);

				        // ShowDialog blocks until the window closes, so the Tag read next holds
				        // whatever the dialog stored in it, which is how a dialog returns a value.
				        wpfWindow.ShowDialog();
				        var result = wpfWindow.Tag;

				        // A closed WPF window cannot be shown again, so its entry is removed right
				        // after the dialog ends.
				        DeleteObject(windowKey);

                        wpfWindow = null;
                        return result;
    				}
				    return null;
			    } );

			if (Dispatcher.Thread == System.Threading.Thread.CurrentThread)
				return function();

            var arguments = new object[] { windowKey, attributes, tag };
            return Dispatcher.Invoke(new ShowDelegate(ShowDialog), DispatcherPriority.Normal, arguments);
		}

		public override bool RunAction(Enum windowKey, Other.DelegateCollection.Bool_Param1_Window_Func action)
		{
			if (Dispatcher.Thread == System.Threading.Thread.CurrentThread)
			{
				// Only the most recently added window for the key is acted on.
				var windowsForKey = GetObjects(windowKey);
				object wpfWin = null;
				if (windowsForKey != null)
					wpfWin = windowsForKey.Last();

				if ((wpfWin != null) &&
					(wpfWin is Window) &&
					(action != null))
					return action((Window)wpfWin);
			
				// With no Window found, the action still runs with null and decides the result
				// itself.
				return action(null);
			}
            object[] args = { windowKey,action };
			// The boxed bool returned by the re-invoked RunAction is unboxed here.
			return (bool)Dispatcher.Invoke(new ActionDelegate(RunAction), DispatcherPriority.Normal, args);
		}

        public override bool HideWindow(Enum windowKey)
		{
			// Hide leaves the window registered, so it can be shown again. RunAction passes null when
			// no window exists for the key: there is nothing to hide.
			Other.DelegateCollection.Bool_Param1_Window_Func anon = (wpfWin) =>
			                                                        	{
																			if (wpfWin == null)
																				return false;
																			wpfWin.Hide();
			                                                        		return true;
			                                                        	};
			return RunAction(windowKey, anon);
		}

		public override bool CloseWindow(Enum windowKey)
		{
			Other.DelegateCollection.Bool_Param1_Window_Func anon1 = (wpfWin) =>
			                                                         	{
																			// Closing closes the window and removes it from
																			// the manager.
																			if (wpfWin != null)
																				wpfWin.Close();
																			// The key is removed even when no window was found,
																			// so the entry is dropped either way.
																			DeleteObject(windowKey);
			                                                         		return true;
			                                                         	};

			return RunAction(windowKey, anon1);
		}

		public override void Dispose()
		{
			Other.DelegateCollection.Bool_Param1_Window_Func anon = (wpfWin) =>
			                                                        	{
																			ClearAllObjects();
																			return true;
			                                                        	};

			// The window argument is ignored; RunAction is used only so that ClearAllObjects runs
			// on the dispatcher thread.
			RunAction(null, anon);
		}

		/// <summary>
		/// Applies only the attribute fields that differ from their unset markers: 0 for Height and
		/// Width, Int32.MinValue for Left and Top, IntPtr.Zero for the owner and a null or empty
		/// Title. For example, Height 0 and Width 300 set only Width, and the window keeps its own
		/// height.
		/// </summary>
		private void SetAttributesOnWindow(Window wpfWin, WindowAttributes attributes)
		{
			if (attributes != null && wpfWin != null)
			{
				var helper = new WindowInteropHelper(wpfWin);

				// The owner is set as a native handle through WindowInteropHelper, so it can be a
				// window that is not WPF.
				if (attributes.hWndOwner != IntPtr.Zero)
					helper.Owner = attributes.hWndOwner;

				if (attributes.Height != 0)
					wpfWin.Height = attributes.Height;

				if (attributes.Width != 0)
					wpfWin.Width = attributes.Width;

				if (attributes.Left != Int32.MinValue)
					wpfWin.Left = attributes.Left;

				if (attributes.Top != Int32.MinValue)
					wpfWin.Top = attributes.Top;

				if (!string.IsNullOrEmpty(attributes.Title))
					wpfWin.Title = attributes.Title;
			}
		}
	}
}
