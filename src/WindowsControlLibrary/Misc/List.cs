/*
 * Makes a shallow copy of a generic list by copying its items into an array and wrapping that
 * array in a new list.
 */
using System;
using System.Collections.Generic;

namespace WindowsControlLibrary.Misc
{
    public static class List
    {
        public static List<T> Clone<T>(List<T> list)
        {
            T[] array = new T[list.Count];

            list.CopyTo(array);
            return new List<T>(array);
        }
    }
}
