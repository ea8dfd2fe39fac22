// Replacement for the Game Data Editor runtime's GDEDataManager: the data set read as JSON, and saved values kept in memory.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        /// <summary>
        /// Record key -> the record's field dictionary, as the data set defines them.
        /// </summary>
        public static Dictionary<string, object> DataDictionary = new Dictionary<string, object>();

        static Dictionary<string, object> saved = new Dictionary<string, object>();

        /// <summary>
        /// Reads the text resource as a JSON data set. The data set is stored unencrypted, so the
        /// flag changes nothing here. False when the resource is not there.
        /// </summary>
        public static bool Init(string dataFilePath, bool encrypted)
        {
            TextAsset asset = Resources.Load(dataFilePath) as TextAsset;
            if (asset == null)
                return false;
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
                DataDictionary = (Dictionary<string, object>)FromJson(doc.RootElement);
            return true;
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object value;
            DataDictionary.TryGetValue(key, out value);
            data = value as Dictionary<string, object>;
            return data != null;
        }

        /// <summary>
        /// Drops the value saved for this field of the record, so its default stands again.
        /// </summary>
        public static void ResetToDefault(string itemName, string fieldName)
        {
            saved.Remove(itemName + "_" + fieldName);
        }

        public static int GetInt(string key, int defaultVal)
        {
            return Saved(key, defaultVal);
        }

        public static float GetFloat(string key, float defaultVal)
        {
            return Saved(key, defaultVal);
        }

        public static string GetString(string key, string defaultVal)
        {
            return Saved(key, defaultVal);
        }

        public static bool GetBool(string key, bool defaultVal)
        {
            return Saved(key, defaultVal);
        }

        public static List<string> GetStringList(string key, List<string> defaultVal)
        {
            return Saved(key, defaultVal);
        }

        public static List<GameObject> GetGameObjectList(string key, List<GameObject> defaultVal)
        {
            return Saved(key, defaultVal);
        }

        /// <summary>
        /// A saved list is kept as record keys and built again from the data set.
        /// </summary>
        public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : IGDEData, new()
        {
            object keys;
            if (!saved.TryGetValue(key, out keys))
                return defaultVal;
            return BuildRecords<T>((List<string>)keys);
        }

        public static void SetInt(string key, int val)
        {
            saved[key] = val;
        }

        public static void SetFloat(string key, float val)
        {
            saved[key] = val;
        }

        public static void SetString(string key, string val)
        {
            saved[key] = val;
        }

        public static void SetBool(string key, bool val)
        {
            saved[key] = val;
        }

        public static void SetStringList(string key, List<string> val)
        {
            saved[key] = new List<string>(val);
        }

        public static void SetGameObjectList(string key, List<GameObject> val)
        {
            saved[key] = new List<GameObject>(val);
        }

        public static void SetCustomList<T>(string key, List<T> val) where T : IGDEData
        {
            saved[key] = val.ConvertAll(record => record.Key);
        }

        /// <summary>
        /// Each record is built from its key's entry in the data set, then its saved values.
        /// </summary>
        internal static List<T> BuildRecords<T>(IEnumerable<string> keys) where T : IGDEData, new()
        {
            List<T> records = new List<T>();
            foreach (string key in keys)
            {
                Dictionary<string, object> data;
                Get(key, out data);
                T record = new T();
                record.LoadFromDict(key, data);
                records.Add(record);
            }
            return records;
        }

        static T Saved<T>(string key, T defaultVal)
        {
            object value;
            return saved.TryGetValue(key, out value) ? (T)value : defaultVal;
        }

        /// <summary>
        /// Objects become dictionaries, arrays lists, numbers doubles.
        /// </summary>
        static object FromJson(JsonElement element)
        {
            switch (element.ValueKind)
            {
            case JsonValueKind.Object:
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (JsonProperty property in element.EnumerateObject())
                    dict[property.Name] = FromJson(property.Value);
                return dict;
            case JsonValueKind.Array:
                List<object> list = new List<object>();
                foreach (JsonElement item in element.EnumerateArray())
                    list.Add(FromJson(item));
                return list;
            case JsonValueKind.Number:
                return element.GetDouble();
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.True:
            case JsonValueKind.False:
                return element.GetBoolean();
            default:
                return null;
            }
        }
    }
}
