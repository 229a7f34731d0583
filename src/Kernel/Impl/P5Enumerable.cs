/*
 * Hand-written counterparts of common LINQ operators over IEnumerable, each a single foreach pass;
 * Cast and Where are iterators, so they run only as the caller enumerates them.
 */
using System.Collections.Generic;
using System;
using System.Collections;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	public static class P5Enumerable
	{
		public static List<T> ToList<T>(IEnumerable<T> collection)
		{
			List<T> list = new List<T>();
			foreach (T item in collection)
			{
				list.Add( item );
			}
			return list;
		}
		
		public static IEnumerable<T> Cast<T>(IEnumerable collection)
		{
			foreach (object obj in collection)
			{
				// Because this is an iterator, an element of the wrong type throws
				// InvalidCastException only when enumeration reaches it, not when Cast is called.
				yield return (T)obj;
			}
		}

		public static T First<T>(IEnumerable<T> collection, Func<T, bool> criteria)
		{
			foreach (T obj in collection)
			{
				if (criteria(obj))
				{
					return obj;
				}
			}
			// Unlike FirstOrDefault, no match, or an empty collection, is an error here.
			throw new Exception("method First failed");
		}

		public static T FirstOrDefault<T>(IEnumerable<T> collection, Func<T, bool> criteria)
		{
			foreach (T obj in collection)
			{
				if (criteria(obj))
				{
					return obj;
				}
			}
			return default(T);
		}

		public static IEnumerable<T> Where<T>(IEnumerable<T> collection, Func<T, bool> criteria)
		{
			foreach (T obj in collection)
			{
				if (criteria(obj))
				{
					yield return obj;
				}
			}
		}

		public static T ElementAtOrDefault<T>(IEnumerable<T> collection, int index)
		{
			int count = 0;
			foreach (T obj2 in collection)
			{
				if (count == index)
				{
					return obj2;
				}
				count++;
			}
			// An index past the end, or a negative one, never equals count, so both give
			// default(T); e.g. index 5 on three items.
			return default(T);
		}

		public static int Count<T>(IEnumerable<T> collection, Func<T, bool> criteria)
		{
			int res = 0;
			foreach (T obj2 in collection)
			{
				if (criteria(obj2))
				{
					res++;
				}
			}
			return res;
		}

		public static bool Contains<T>(IEnumerable<T> collection, T what)
		{
			foreach (T obj2 in collection)
			{
				if (obj2.Equals(what))
				{
					return true;
				}
			}
			return false;
		}
	}
}
