// Stand-in for the non-generic Set and HashedSet of Iesi.Collections, which NuGet no longer
// serves (4.x has only generic sets): just the members Rawy.cs and Scientest.cs use.
using System.Collections;

namespace Iesi.Collections
{
	public class Set : IEnumerable
	{
		private ArrayList items = new ArrayList();
		private Hashtable index = new Hashtable();

		protected void Add(object o)
		{
			if (index.ContainsKey(o)) return;
			index.Add(o, null);
			items.Add(o);
		}

		public int Count
		{
			get { return items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public static Set operator &(Set a, Set b)
		{
			Set result = new Set();
			foreach (object o in a.items)
				if (b.index.ContainsKey(o)) result.Add(o);
			return result;
		}

		public static Set operator |(Set a, Set b)
		{
			Set result = new Set();
			foreach (object o in a.items) result.Add(o);
			foreach (object o in b.items) result.Add(o);
			return result;
		}
	}

	public class HashedSet : Set
	{
		public HashedSet(ICollection c)
		{
			foreach (object o in c) Add(o);
		}
	}
}
