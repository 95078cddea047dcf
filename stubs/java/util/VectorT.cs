// Stand-in for java.util.Vector<E> (the generic form the code declares).
namespace java.util
{
	public class Vector<T> : Vector
	{
		public void Add(T obj)
		{
			AddElement(obj);
		}
	}
}
