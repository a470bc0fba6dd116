#region Using Directives

using System;

#endregion

namespace CybeNex.Lib
{
	/// <summary>
	/// Registers one kind of window with a WindowManager: the enum key that names it and the
	/// class that is instantiated for it.
	/// </summary>
	public class WindowType
	{
		/// <param name="key">the enum value that names this kind of window</param>
		/// <param name="instanceType">a concrete class with a public parameterless constructor</param>
		/// <param name="isPerformanceLoaded">true to create one instance in advance when the manager
		/// is constructed with performance loading</param>
		public WindowType(Enum key, Type instanceType, bool isPerformanceLoaded)
		{
			if (key == null)
				throw new ArgumentNullException("key");
			if (instanceType == null)
				throw new ArgumentNullException("instanceType");
			if (!instanceType.IsClass || instanceType.IsAbstract || instanceType.ContainsGenericParameters ||
				instanceType.GetConstructor(Type.EmptyTypes) == null)
				throw new ArgumentException(
					"The type must be a concrete class with a public parameterless constructor: " + instanceType.FullName,
					"instanceType");

			Key = key;
			InstanceType = instanceType;
			IsPerformanceLoaded = isPerformanceLoaded;
		}

		public WindowType(Enum key, Type instanceType)
			: this(key, instanceType, false)
		{
		}

		/// <summary>
		/// The enum value that names this kind of window.
		/// </summary>
		public Enum Key { get; private set; }

		/// <summary>
		/// The class instantiated for this kind of window.
		/// </summary>
		public Type InstanceType { get; private set; }

		/// <summary>
		/// Whether one instance is created in advance when the manager is constructed with
		/// performance loading, so that the first show does not pay for construction.
		/// </summary>
		public bool IsPerformanceLoaded { get; private set; }
	}
}
