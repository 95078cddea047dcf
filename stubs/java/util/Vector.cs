// Stand-in for java.util.Vector: a growable list of objects; IndexOf and RemoveElement compare with Equals.
using System;
using System.Collections.Generic;

namespace java.util
{
	public class Vector
	{
		/// <summary>
		/// Not locked, whereas Java's Vector synchronizes its methods.
		/// </summary>
		private readonly List<object> elements_ = new List<object>();

		public int Size()
		{
			return elements_.Count;
		}

		public void AddElement(object obj)
		{
			elements_.Add(obj);
		}

		public object ElementAt(int index)
		{
			return elements_[index];
		}

		public object FirstElement()
		{
			// Java throws NoSuchElementException here; this stub throws InvalidOperationException
			// instead.
			if (elements_.Count == 0) throw new InvalidOperationException("Vector is empty");
			return elements_[0];
		}

		public object LastElement()
		{
			if (elements_.Count == 0) throw new InvalidOperationException("Vector is empty");
			return elements_[elements_.Count - 1];
		}

		public int IndexOf(object obj)
		{
			for (int i = 0; i < elements_.Count; i++)
			{
				if (obj == null ? elements_[i] == null : obj.Equals(elements_[i])) return i;
			}
			return -1;
		}

		public void InsertElementAt(object obj, int index)
		{
			elements_.Insert(index, obj);
		}

		public void SetElementAt(object obj, int index)
		{
			elements_[index] = obj;
		}

		public void RemoveElementAt(int index)
		{
			elements_.RemoveAt(index);
		}

		public bool RemoveElement(object obj)
		{
			int index = IndexOf(obj);
			if (index < 0) return false;
			elements_.RemoveAt(index);
			return true;
		}

		public void RemoveAllElements()
		{
			elements_.Clear();
		}
	}
}
