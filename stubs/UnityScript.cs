// Small working replacement of UnityScript's Array from Unity's old script runtime (not that
// runtime), written from the game's calls.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;

		public Array(params object[] items) { this.items = new List<object>(items); }

		public object this[int index] { get { return items[index]; } }
	}
}
