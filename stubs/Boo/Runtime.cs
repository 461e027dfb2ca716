// Stand-in for the UnityScript runtime helpers that compiled UnityScript calls:
// UnityScript.Lang.Array (a list that grows when an item is set at its length) and
// UnityScript.Lang.UnityRuntimeServices.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public object this[int index]
		{
			get { return items[index]; }
			set { if (index == items.Count) items.Add(value); else items[index] = value; }
		}
		public void Add(object item) { items.Add(item); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public static class UnityRuntimeServices
	{
		/// <summary>Nothing to iterate over (null) gives an empty enumerator.</summary>
		public static IEnumerator GetEnumerator(object obj)
		{
			return obj == null ? new object[0].GetEnumerator() : ((IEnumerable)obj).GetEnumerator();
		}
		/// <summary>Writes a changed value type back into its collection; the engine's states are classes, so nothing to do.</summary>
		public static void Update(IEnumerator e, object newValue) { }
	}
}
