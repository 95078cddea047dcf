// Stand-in for the java shim's array helper: Java's new T[a][b]... as a jagged array.
using System;

namespace java.util
{
	public static class JTool
	{
		// T は int[][] などのジャグ配列型。dims の各次元をすべて確保する
		public static T MakeArray<T>(params int[] dims)
		{
			return (T)(object)Make(typeof(T), dims, 0);
		}

		private static Array Make(Type type, int[] dims, int depth)
		{
			Type elementType = type.GetElementType();
			Array array = Array.CreateInstance(elementType, dims[depth]);
			if (depth + 1 < dims.Length && elementType.IsArray)
			{
				for (int i = 0; i < dims[depth]; i++)
				{
					array.SetValue(Make(elementType, dims, depth + 1), i);
				}
			}
			return array;
		}
	}
}
