using System;

namespace Utiles.Collections
{
	/// <summary>
	/// Búfer de capacidad fija: al llenarse, cada Add sobrescribe el elemento más antiguo.
	/// El índice 0 es el más antiguo y Count-1 el más reciente.
	/// </summary>
	public class CircularBuffer<T>
	{
		readonly T[] _elementos;
		int _inicio;

		public CircularBuffer(int capacity)
		{
			_elementos = new T[capacity];
		}

		public int Capacity { get { return _elementos.Length; } }
		public int Count { get; private set; }

		public void Add(T item)
		{
			_elementos[(_inicio + Count) % Capacity] = item;
			if (Count == Capacity)
				_inicio = (_inicio + 1) % Capacity;
			else
				Count++;
		}

		public void Clear()
		{
			_inicio = 0;
			Count = 0;
		}

		public T this[int index]
		{
			get
			{
				if (index < 0 || index >= Count)
					throw new ArgumentOutOfRangeException("index");
				return _elementos[(_inicio + index) % Capacity];
			}
		}
	}
}
