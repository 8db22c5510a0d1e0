// Stand-in for UnityScript's dynamic Array (UnityScript.Lang.Array): setting an index past the
// end grows the array, as Prisao.Start relies on.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private List<object> _items = new List<object>();

		public int length { get { return _items.Count; } }

		public void Push(object value) { _items.Add(value); }

		public object this[int index]
		{
			get { return _items[index]; }
			set
			{
				while (_items.Count <= index) _items.Add(null);
				_items[index] = value;
			}
		}
	}
}
