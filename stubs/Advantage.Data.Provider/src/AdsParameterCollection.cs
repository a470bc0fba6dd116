// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// The parameters of an AdsCommand. Names are matched without their ':' or '@' prefix and
	/// without regard to case.
	/// </summary>
	public sealed class AdsParameterCollection : DbParameterCollection
	{
		private readonly List<AdsParameter> items = new List<AdsParameter>();

		internal AdsParameterCollection()
		{
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override object SyncRoot
		{
			get { return ((ICollection)items).SyncRoot; }
		}

		public AdsParameter Add(AdsParameter value)
		{
			items.Add(Check(value));
			return value;
		}

		/// <summary>
		/// Gives the value of the '?' marker at the zero-based position: an unnamed parameter is
		/// placed at that index of the collection.
		/// </summary>
		public AdsParameter Add(int position, object value)
		{
			AdsParameter parameter = new AdsParameter();
			parameter.Value = value;
			items.Insert(position, parameter);
			return parameter;
		}

		public override int Add(object value)
		{
			items.Add(Check(value));
			return items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
			{
				Add(value);
			}
		}

		public override void Clear()
		{
			items.Clear();
		}

		public override bool Contains(object value)
		{
			return IndexOf(value) >= 0;
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)items).CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public override int IndexOf(object value)
		{
			return items.IndexOf(value as AdsParameter);
		}

		public override int IndexOf(string parameterName)
		{
			string bare = AdsParameter.Bare(parameterName ?? "");
			return items.FindIndex(p => string.Equals(p.BareName, bare, StringComparison.OrdinalIgnoreCase));
		}

		public override void Insert(int index, object value)
		{
			items.Insert(index, Check(value));
		}

		public override void Remove(object value)
		{
			items.Remove(value as AdsParameter);
		}

		public override void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			RemoveAt(Find(parameterName));
		}

		protected override DbParameter GetParameter(int index)
		{
			return items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			return items[Find(parameterName)];
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			items[index] = Check(value);
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			items[Find(parameterName)] = Check(value);
		}

		private int Find(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index < 0)
			{
				throw new IndexOutOfRangeException("No parameter is named " + parameterName + ".");
			}
			return index;
		}

		private static AdsParameter Check(object value)
		{
			AdsParameter parameter = value as AdsParameter;
			if (parameter == null)
			{
				throw new InvalidCastException("An AdsParameterCollection holds AdsParameter objects only.");
			}
			return parameter;
		}
	}
}
