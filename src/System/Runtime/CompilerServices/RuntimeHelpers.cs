/*
 * Copies the slice that a Range selects from an array into a new array; for range 1..3 on a
 * five-item array, GetOffsetAndLength gives offset 1 and length 2.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace System.Runtime.CompilerServices {
  public static class RuntimeHelpers {
    public static T[] GetSubArray<T>(T[] array, Range range) {
      if (array == null)
        throw new ArgumentNullException("array");

      var (offset, length) = range.GetOffsetAndLength(array.Length);

      if ((default(T) != null || typeof(T[]) == array.GetType()) && length == 0)
        return Array.Empty<T>();

      // When the array's runtime type differs from T[], as with a string[] passed as object[], the
      // copy is created with the real element type.
      var dest = default(T) != null || typeof(T[]) == array.GetType()
                       ? new T[length]
                       : (T[])Array.CreateInstance(array.GetType().GetElementType(), length);

      Array.Copy(array, offset, dest, 0, length);

      return dest;
    }
  }
}
