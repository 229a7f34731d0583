using System.Collections;
using System.Collections.Generic;
using System;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// A growable array: every resize copies the whole array into a new one.
	/// </summary>
	public sealed class P5Vector<T> : IEnumerable<T>
	{
		private T[] items = new T[0];
	
		public int GetSize()
		{
			return items.Length;
		}

		// Устанавливает количество элементов в векторе. При увеличении вектора, новые элементы заполняются 
		// значениями Default(T), по умолчанию. 
		public void SetSize( int size )
		{
			T[] newItems = new T[size];
			// Copies only the overlap. Shrinking drops the tail, and growing leaves default(T)
			// slots, e.g. 3→5 keeps 3 items and adds 2 defaults.
			Array.Copy(items, newItems, size <= GetSize()? size: GetSize());
			items = newItems;
		}

		public T GetItem( int index )
		{
			return items[index];
		}

		public void SetItem( T item, int index )
		{
			items[index] = item;
		}
	
		// добавляет новый элемент в конец вектора
		public void Add( T item )
		{
			// Adding n items one at a time copies the array n times, so the total work is
			// quadratic.
			SetSize( GetSize() + 1 );
			items[items.Length - 1] = item;
		}

		// Реализация интерфейса Enumerable.
		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator() ;
		}

		/// <summary>
		/// Routes through Cast so that the generic enumerator yields T from the untyped array.
		/// </summary>
		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return P5Enumerable.Cast<T>(items).GetEnumerator();
		}
	}
}
