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
            return TryGet(dict, key, Convert.ToInt32, out value);
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            return TryGet(dict, key, Convert.ToSingle, out value);
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            return TryGet(dict, key, Convert.ToString, out value);
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            return TryGet(dict, key, Convert.ToBoolean, out value);
        }

        public static bool TryGetStringList(this Dictionary<string, object> dict, string key, out List<string> value)
        {
            return TryGet(dict, key, raw => ((List<object>)raw).ConvertAll(Convert.ToString), out value);
        }

        /// <summary>
        /// The list holds resource paths, each loaded as a GameObject.
        /// </summary>
        public static bool TryGetGameObjectList(this Dictionary<string, object> dict, string key, out List<GameObject> value)
        {
            return TryGet(dict, key, raw => ((List<object>)raw).ConvertAll(path => Resources.Load(Convert.ToString(path)) as GameObject), out value);
        }

        /// <summary>
        /// The list holds record keys, each built as a record from the data set.
        /// </summary>
        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
        {
            return TryGet(dict, key, raw => GDEDataManager.BuildRecords<T>(((List<object>)raw).ConvertAll(Convert.ToString)), out value);
        }

        /// <summary>
        /// The value at key is the record's field dictionary, as in GDEDataManager.DataDictionary.
        /// </summary>
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
        {
            return TryGet(dict, key, raw =>
            {
                T record = new T();
                record.LoadFromDict(key, raw as Dictionary<string, object>);
                return record;
            }, out value);
        }

        static bool TryGet<T>(Dictionary<string, object> dict, string key, Func<object, T> convert, out T value)
        {
            object raw = null;
            bool found = dict != null && dict.TryGetValue(key, out raw);
            value = found ? convert(raw) : default(T);
            return found;
        }
    }
}
