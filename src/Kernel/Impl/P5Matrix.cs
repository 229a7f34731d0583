/*
 * Resizable two-dimensional grid stored as a T[rows, columns] array; every size change allocates a
 * new array and copies the overlapping top-left block, so cells outside it start as default(T).
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	public sealed class P5Matrix<T>
	{
		private const int ROWS_DIMENSION = 0;
		private const int COLS_DIMENSION = 1;
	
		private T[,] items = new T[0, 0];
		
		public int GetWidth()
		{
			return items.GetLength( COLS_DIMENSION );
		}

		public void SetWidth(int width)
		{
			T[,] newItems = new T[GetHeight(), width];
			// Copies only the columns both arrays share: shrinking a 2x3 matrix to width 2 copies
			// 2 columns per row, while growing it to 5 copies 3 and leaves columns 3 and 4 as
			// default(T).
			Copy( items, newItems, width <= GetWidth()? width: GetWidth(), GetHeight() );
			items = newItems;
		}

		public void AddColumn()
		{
			SetWidth( GetWidth() + 1 );
		}

		public int GetHeight()
		{
			return items.GetLength( ROWS_DIMENSION );
		}
	
		public void SetHeight( int height )
		{
			T[,] newItems = new T[height, GetWidth()];
			Copy( items, newItems, GetWidth(), height <= GetHeight()? height: GetHeight() );
			items = newItems;
		}

		public void AddRow()
		{
			// Each call reallocates and copies the whole array.
			SetHeight( GetHeight() + 1 );
		}

		public T GetItem( int row, int column )
		{
			return items[row, column];
		}
	
		public void SetItem( int row, int column, T item )
		{
			items[row, column] = item;
		}

		public IEnumerable<T> GetItems( Func<T, bool> criteria )
		{
			// Walks row by row, left to right, lazily; cells still holding default(T) are passed
			// to criteria too.
			for (int row = 0; row < GetHeight(); row++)
			{
				for (int column = 0; column < GetWidth(); column++)
				{
					T t = GetItem( row, column );
					if ( criteria(t) )
					{
						yield return t;
					}
				}
			}
		}

		public IEnumerable<T> GetItems()
		{
			return GetItems( t => true ); 
		}

		private void Copy( T[,] from, int rowFrom, int colFrom, T[,] to, int rowTo, int colTo, int width, int height )
		{
			for (int row = 0; row < height; row++)
			{
				for (int col = 0; col < width; col++)
				{
					to[row + rowTo, col + colTo] = from[row + rowFrom, col + colFrom];
				}
			}
		}
		private void Copy( T[,] from, T[,] to, int width, int height )
		{
			Copy(from, 0, 0, to, 0, 0, width, height);
		}
	}
}
