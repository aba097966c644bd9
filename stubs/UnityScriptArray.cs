// Replacement for UnityScript.Lang.Array: a list built from its items; ToBuiltin gives them as a
// typed array.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array
    {
        private readonly List<object> items;

        public Array(params object[] items)
        {
            this.items = new List<object>(items);
        }

        public System.Array ToBuiltin(Type type)
        {
            System.Array typed = System.Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++)
                typed.SetValue(Convert.ChangeType(items[i], type, CultureInfo.InvariantCulture), i);
            return typed;
        }
    }
}
