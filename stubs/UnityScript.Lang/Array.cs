// Stand-in for UnityScript's dynamic Array (UnityScript.Lang.Array): a growable list of objects.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> items = new List<object>();

		public void Push(object value) { items.Add(value); }

		/// <summary>Setting a smaller length drops the items past it; a larger one adds nulls.</summary>
		public int length
		{
			get { return items.Count; }
			set
			{
				if (value < items.Count)
					items.RemoveRange(value, items.Count - value);
				while (items.Count < value)
					items.Add(null);
			}
		}

		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
	}
}
