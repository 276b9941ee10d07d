// Stand-in for the Java runtime port's java.util.Vector<T>: java.util.Vector over a List<T>.
namespace java.util
{
	using System;
	using System.Collections.Generic;

	public class Vector<T>
	{
		/// <summary>
		/// Java's Vector synchronises every method, but this stub's list takes no lock, so threads
		/// sharing one must lock it themselves.
		/// </summary>
		private readonly List<T> list_;

		public Vector()
		{
			list_ = new List<T>();
		}

		public Vector(int capacity)
		{
			list_ = new List<T>(capacity);
		}

		public int Size()
		{
			return list_.Count;
		}

		public void Add(T obj)
		{
			list_.Add(obj);
		}

		public void AddElement(T obj)
		{
			list_.Add(obj);
		}

		public void InsertElementAt(T obj, int index)
		{
			list_.Insert(index, obj);
		}

		public void SetElementAt(T obj, int index)
		{
			list_[index] = obj;
		}

		// 範囲外は Java と同じく例外
		public T ElementAt(int index)
		{
			return list_[index];
		}

		public T FirstElement()
		{
			if (list_.Count == 0)
			{
				throw new InvalidOperationException("Vector is empty");
			}
			return list_[0];
		}

		public T LastElement()
		{
			if (list_.Count == 0)
			{
				throw new InvalidOperationException("Vector is empty");
			}
			return list_[list_.Count - 1];
		}

		public bool Remove(T obj)
		{
			return list_.Remove(obj);
		}

		public bool RemoveElement(T obj)
		{
			return list_.Remove(obj);
		}

		public void RemoveElementAt(int index)
		{
			list_.RemoveAt(index);
		}

		public void RemoveAllElements()
		{
			list_.Clear();
		}

		public void Clear()
		{
			list_.Clear();
		}

		public void CopyInto(T[] array)
		{
			list_.CopyTo(array);
		}
	}
}
