// Replacement for the Game Data Editor runtime's TryGet extension methods on a record's field dictionary.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// A missing key or a null dictionary gives false and the type's default.
    /// </summary>
    public static class DictionaryExtensions
    {
        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            object raw;
            bool found = TryGet(dict, key, out raw);
            value = found ? Convert.ToInt32(raw) : 0;
            return found;
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            object raw;
            bool found = TryGet(dict, key, out raw);
            value = found ? Convert.ToSingle(raw) : 0f;
            return found;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            object raw;
            bool found = TryGet(dict, key, out raw);
            value = found ? Convert.ToString(raw) : null;
            return found;
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            object raw;
            bool found = TryGet(dict, key, out raw);
            value = found && Convert.ToBoolean(raw);
            return found;
        }

        public static bool TryGetStringList(this Dictionary<string, object> dict, string key, out List<string> value)
        {
            object raw;
            bool found = TryGet(dict, key, out raw);
            value = found ? ((List<object>)raw).ConvertAll(Convert.ToString) : null;
            return found;
        }

        /// <summary>
        /// The list holds resource paths, each loaded as a GameObject.
        /// </summary>
        public static bool TryGetGameObjectList(this Dictionary<string, object> dict, string key, out List<GameObject> value)
        {
            object raw;
            bool found = TryGet(dict, key, out raw);
            value = found ? ((List<object>)raw).ConvertAll(path => Resources.Load(Convert.ToString(path)) as GameObject) : null;
            return found;
        }

        /// <summary>
        /// The list holds record keys, each built as a record from the data set.
        /// </summary>
        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
        {
            object raw;
            bool found = TryGet(dict, key, out raw);
            value = found ? GDEDataManager.BuildRecords<T>(((List<object>)raw).ConvertAll(Convert.ToString)) : null;
            return found;
        }

        /// <summary>
        /// The value at key is the record's field dictionary, as in GDEDataManager.DataDictionary.
        /// </summary>
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
        {
            object raw;
            bool found = TryGet(dict, key, out raw);
            value = default(T);
            if (found)
            {
                value = new T();
                value.LoadFromDict(key, raw as Dictionary<string, object>);
            }
            return found;
        }

        static bool TryGet(Dictionary<string, object> dict, string key, out object raw)
        {
            raw = null;
            return dict != null && dict.TryGetValue(key, out raw);
        }
    }
}
