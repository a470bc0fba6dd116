#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Threading;
using CybeNex.Lib.Other;
using CybeNex.Lib.Thread;

#endregion

namespace CybeNex.Lib
{
	/// <summary>
	/// Signature of WindowManager.ShowWindow and ShowDialog, used to marshal those calls to the
	/// dispatcher's thread.
	/// </summary>
	public delegate object ShowDelegate(Enum windowKey, WindowAttributes attributes, object tag);

	/// <summary>
	/// Signature of WindowManager.RunAction, used to marshal that call to the dispatcher's thread.
	/// </summary>
	public delegate bool ActionDelegate(Enum windowKey, DelegateCollection.Bool_Param1_Window_Func action);

	/// <summary>
	/// A registry of window objects kept per enum key. Each key is registered through a
	/// WindowType, which names the class that CreateInstance instantiates for it. Objects are
	/// created on the dispatcher's thread; the registry itself may be used from any thread.
	/// Showing, hiding and acting on windows is left to a derived class for one UI toolkit.
	/// </summary>
	public abstract class WindowManager : IDisposable
	{
		private readonly object _sync = new object();

		// Registered kinds of window, by key.
		private readonly Dictionary<Enum, WindowType> _windowTypes = new Dictionary<Enum, WindowType>();

		// Objects added per key, oldest first.
		private readonly Dictionary<Enum, List<object>> _objects = new Dictionary<Enum, List<object>>();

		// Instances created in advance that CreateInstance has not handed out yet, by key.
		private readonly Dictionary<Enum, object> _preloaded = new Dictionary<Enum, object>();

		/// <summary>
		/// Registers the window types. With performanceLoad, one instance of every type marked
		/// IsPerformanceLoaded is created on the dispatcher's thread and added under its key, and
		/// the next CreateInstance for that key returns it instead of a new one.
		/// </summary>
		protected WindowManager(Dispatcher dispatcher, WindowType[] windowTypes, bool performanceLoad)
		{
			if (dispatcher == null)
				throw new ArgumentNullException("dispatcher");
			if (windowTypes == null)
				throw new ArgumentNullException("windowTypes");

			Dispatcher = dispatcher;

			foreach (var windowType in windowTypes)
			{
				if (windowType == null)
					throw new ArgumentException("A window type is null.", "windowTypes");
				if (_windowTypes.ContainsKey(windowType.Key))
					throw new ArgumentException("The window key is registered twice: " + windowType.Key, "windowTypes");

				_windowTypes.Add(windowType.Key, windowType);
				_objects.Add(windowType.Key, new List<object>());
			}

			if (performanceLoad)
			{
				foreach (var windowType in windowTypes)
				{
					if (!windowType.IsPerformanceLoaded)
						continue;

					var instance = NewInstance(windowType);
					if (AddObject(windowType.Key, instance))
					{
						lock (_sync)
							_preloaded[windowType.Key] = instance;
					}
				}
			}
		}

		/// <summary>
		/// The dispatcher whose thread creates and owns the window objects.
		/// </summary>
		public Dispatcher Dispatcher { get; private set; }

		/// <summary>
		/// The objects held for a registered window type, oldest first. Never null: a type with
		/// no objects gives an empty list.
		/// </summary>
		public IList<object> GetObjects(WindowType windowType)
		{
			if (windowType == null)
				throw new ArgumentNullException("windowType");

			lock (_sync)
			{
				List<object> list;
				if (_objects.TryGetValue(windowType.Key, out list))
					return list.ToArray();
			}
			return new object[0];
		}

		/// <summary>
		/// The objects held under a key, oldest first, or null when the key is null, unknown or
		/// holds no objects. A non-null result always has at least one element.
		/// </summary>
		public IList<object> GetObjects(Enum windowKey)
		{
			if (windowKey == null)
				return null;

			lock (_sync)
			{
				List<object> list;
				if (_objects.TryGetValue(windowKey, out list) && list.Count > 0)
					return list.ToArray();
			}
			return null;
		}

		/// <summary>
		/// Creates an object of the class registered for the key, on the dispatcher's thread. An
		/// instance created in advance and not yet handed out is returned first. Returns null when
		/// the key is null or not registered. The object is not added; call AddObject for that.
		/// </summary>
		public object CreateInstance(Enum windowKey)
		{
			if (windowKey == null)
				return null;

			WindowType windowType;
			lock (_sync)
			{
				if (!_windowTypes.TryGetValue(windowKey, out windowType))
					return null;

				object preloaded;
				if (_preloaded.TryGetValue(windowKey, out preloaded))
				{
					_preloaded.Remove(windowKey);
					return preloaded;
				}
			}

			return NewInstance(windowType);
		}

		/// <summary>
		/// Adds an object under a key, as its most recent object. Returns false when the key is
		/// null or not registered, or when the object is null or not of the key's registered
		/// class. An object the key already holds is moved to the most recent place.
		/// </summary>
		public bool AddObject(Enum windowKey, object obj)
		{
			if (windowKey == null || obj == null)
				return false;

			lock (_sync)
			{
				WindowType windowType;
				if (!_windowTypes.TryGetValue(windowKey, out windowType) ||
					!windowType.InstanceType.IsInstanceOfType(obj))
					return false;

				var list = _objects[windowKey];
				list.Remove(obj);
				list.Add(obj);
				return true;
			}
		}

		/// <summary>
		/// Removes the most recent object held under a key. Returns false when there is none.
		/// The object itself is left alone; closing it is up to the caller.
		/// </summary>
		public bool DeleteObject(Enum windowKey)
		{
			if (windowKey == null)
				return false;

			lock (_sync)
			{
				List<object> list;
				if (!_objects.TryGetValue(windowKey, out list) || list.Count == 0)
					return false;

				var obj = list[list.Count - 1];
				list.RemoveAt(list.Count - 1);

				object preloaded;
				if (_preloaded.TryGetValue(windowKey, out preloaded) && ReferenceEquals(preloaded, obj))
					_preloaded.Remove(windowKey);

				return true;
			}
		}

		/// <summary>
		/// Removes every object under every key. The registered window types stay.
		/// </summary>
		public void ClearAllObjects()
		{
			lock (_sync)
			{
				foreach (var list in _objects.Values)
					list.Clear();

				_preloaded.Clear();
			}
		}

		/// <summary>
		/// Creates, registers and shows a window without waiting for it; returns its Tag.
		/// </summary>
		public abstract object ShowWindow(Enum windowKey, WindowAttributes attributes, object tag);

		/// <summary>
		/// Creates, registers and shows a window modally; returns its Tag once it has closed.
		/// </summary>
		public abstract object ShowDialog(Enum windowKey, WindowAttributes attributes, object tag);

		/// <summary>
		/// Runs an action on the most recent window held under a key.
		/// </summary>
		public abstract bool RunAction(Enum windowKey, DelegateCollection.Bool_Param1_Window_Func action);

		/// <summary>
		/// Hides the most recent window held under a key, leaving it registered.
		/// </summary>
		public abstract bool HideWindow(Enum windowKey);

		/// <summary>
		/// Removes the most recent window held under a key from the manager.
		/// </summary>
		public virtual bool CloseWindow(Enum windowKey)
		{
			return DeleteObject(windowKey);
		}

		/// <summary>
		/// Removes every object from the manager.
		/// </summary>
		public virtual void Dispose()
		{
			ClearAllObjects();
		}

		private object NewInstance(WindowType windowType)
		{
			return DispatcherHelper.Run(Dispatcher, () => Activator.CreateInstance(windowType.InstanceType));
		}
	}
}
