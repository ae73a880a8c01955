/*
 * Copy-based helpers that return an array with one element added or removed, matching by reference
 * or predicate, without changing the input array.
 */
namespace UtilesLog
{
    using System;

    class ArrayUtil
    {
		/// <summary>
		/// Appends element to the end of a copy; if the same reference is already present the input
		/// array is returned, or an exception is thrown when exceptioniffound is set. A one-slot
		/// array is built from null only when createifnull is set.
		/// </summary>
		public static T[] IncludeElement<T>(T[] a, T element, bool exceptioniffound, bool createifnull)
		{
			T[] res;
			if (a == null && createifnull)
				res = new T[1];
			else
			{
				res = new T[a.Length + 1];
				for (int i = 0; i < a.Length; i++)
				{
					if (ReferenceEquals(a[i], element))
					{
						if (exceptioniffound)
							throw new Exception("Element already on array");
						return a;
					}
					res[i] = a[i];
				}
			}
			res[res.Length - 1] = element;
			return res;
		}

		/// <summary>
		/// Removing B from [A, B, C] gives [A, C]; removing D fills both slots with A and B,
		/// reaches C with no room left and returns the input array, or throws when
		/// exceptionifnotfound is set.
		/// </summary>
		public static T[] ExcludeElement<T>(T[] a, T element, bool exceptionifnotfound)
		{
			if (a.Length == 0)
			{
				if (exceptionifnotfound)
					throw new Exception("Array is empty");
				return a;
			}
			var res = new T[a.Length - 1];
			int j = 0;
			for (int i = 0; i < a.Length; i++)
			{
				if (!ReferenceEquals(a[i], element))
				{
					if (j >= res.Length)
					{
						if (exceptionifnotfound)
							throw new Exception("Element not found in array");
						return a;
					}
					res[j++] = a[i];
				}
			}
			return res;
		}

        /// <summary>
        /// Same removal, with the predicate choosing the element instead of reference identity.
        /// </summary>
        public static T[] ExcludeElement<T>(T[] a, Predicate<T> match, bool exceptionifnotfound)
        {
            if (a.Length == 0)
            {
                if (exceptionifnotfound)
                    throw new Exception("Array is empty");
                return a;
            }
            T[] res = new T[a.Length - 1];
            int j = 0;
            for (int i = 0; i < a.Length; i++)
            {
                if (!match(a[i]))
                {
                    if (j >= res.Length)
                    {
                        if (exceptionifnotfound)
                            throw new Exception("Element not found in array");
                        return a;
                    }
                    res[j++] = a[i];
                }
            }
            return res;
        }
    }
}
