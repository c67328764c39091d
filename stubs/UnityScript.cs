// Stand-in for the UnityScript runtime, not the runtime: the growable array that Autosolver fills.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public void Add(object value)
		{
			items.Add(value);
		}

		/// <summary>
		/// An array of that element type holding what was added.
		/// </summary>
		public System.Array ToBuiltin(Type type)
		{
			var array = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++)
				array.SetValue(items[i], i);
			return array;
		}
	}
}
