/*
 * Keeps one shared instance per integer ID for each wrapper type T, so enum-like values can be
 * created once and then found by ID. Create adds instances to a static dictionary, and GetByID and
 * GetValues read from it. ID and Value can each be set only once, and Create fills them on a
 * freshly constructed T. Equality and hashing use only the ID.
 */
using System;
using System.Collections.Generic;

namespace WindowsControlLibrary.Base {

    public class GenericEnumWrapper<T> where T : IWrapper, new() {

        /// <summary>
        /// Every method adds and reads only the typeof(T) key, so the outer dictionary holds at
        /// most one entry.
        /// </summary>
        private static Dictionary<Type, Dictionary<int, T>> dictDT =
            new Dictionary<Type, Dictionary<int, T>>();

        /// <summary>
        /// -1 means no ID yet, and the setter accepts a value only while the ID is -1.
        /// </summary>
        private int id = -1;

        private String val;

        public int ID {
            get {
                return this.id;
            }
            set {
                if (this.id == -1) {
                    this.id = value;
                }
            }
        }

        public String Value {
            get {
                return this.val;
            }
            set {
                if (this.val == null) {
                    this.val = value;
                }
            }
        }

        public override bool Equals(Object Obj) {
            // The types must match exactly, so a subclass of T with the same ID is not equal.
            if (Obj == null || typeof(T) != Obj.GetType()) {
                return false;
            }
            return this.id == ((T)Obj).ID;
        }

        public override int GetHashCode() {
            return this.id.GetHashCode();
        }

        public override String ToString() {
            return val;
        }

        public static T Create(int ID, String Val) {
            Dictionary<int, T> dict;
            if (!dictDT.TryGetValue(typeof(T), out dict)) {
                dict = new Dictionary<int, T>();
                dictDT.Add(typeof(T), dict);
            }

            T obj;
            // An existing ID returns the stored instance and ignores Val, so Create(1, "A")
            // followed by Create(1, "B") gives "A" both times.
            if (dict.TryGetValue(ID, out obj)) {
                return obj;
            }

            obj = new T();
            obj.ID = ID;
            obj.Value = Val;
            dict.Add(ID, obj);
            return obj;
        }

        public static T GetByID(int ID) {
            Dictionary<int, T> dict;
            if (!dictDT.TryGetValue(typeof(T), out dict)) {
                // Constructing a T is the only step that can fill the dictionary here, and if
                // nothing was added, default(T) is returned.
                new T();
                if (!dictDT.TryGetValue(typeof(T), out dict)) {
                    return default(T);
                }
            }
            T value;
            if (!dict.TryGetValue(ID, out value)) {
                return default(T);
            }

            return value;
        }

        public static T[] GetValues() {
            Dictionary<int, T> dict;
            if (!dictDT.TryGetValue(typeof(T), out dict)) {
                new T();
                if (!dictDT.TryGetValue(typeof(T), out dict)) {
                    return null;
                }
            }
            T[] arr = new T[dict.Count];
            int i = 0;
            foreach (int key in dict.Keys) {
                arr[i++] = dict[key];
            }

            return arr;
        }

        public static explicit operator int (GenericEnumWrapper<T> e) {
            if (e != null) {
                return e.ID;
            }
            // A null wrapper converts to -1, the same value as an unassigned ID.
            return -1;
        }
    }
}
