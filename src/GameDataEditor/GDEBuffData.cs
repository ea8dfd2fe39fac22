/*
 * Holds a buff record's integer ID and value and its name and description strings, each mirrored
 * into GDEDataManager under the record key, an underscore and the field key. LoadFromDict reads
 * the definition dictionary, then LoadFromSavedData reads saved values over it. Setters write a
 * changed value straight through, and the Reset methods restore defaults and read them back into
 * the fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEBuffData : IGDEData
    {
        private int _ID;
        private int _Value;
        private string _Name;
        private string _Description;

        #region Constructuors
        /// <summary>
        /// Leaves the key empty until a load method assigns it; setters or resets used before then
        /// build their keys from that empty key.
        /// </summary>
        public GDEBuffData()
        {
            _key = string.Empty;
        }
        
        public GDEBuffData (string key)
        {
            _key = key;
        }
        #endregion
        #region Keys
        /// <summary>
        /// Dictionary keys that also form the saved-data key after the record key and an
        /// underscore; with record key "buff3", Name is stored under "buff3_Name".
        /// </summary>
        private static string IDKey = "ID";
        private static string ValueKey = "Value";
        private static string NameKey = "Name";
        private static string DescriptionKey = "Description";
        #endregion

        #region Accessors
        public int ID
        {
            get{
                return _ID;
            }
            // Writes only on an actual change, so reassigning the current ID stores nothing; Value
            // follows the same pattern.
            set{
                if (_ID != value)
                {
                    _ID = value;
                    GDEDataManager.SetInt( _key + "_" + IDKey, _ID);
                }
            }
        }
        public int Value
        {
            get{
                return _Value;
            }
            set{
                if (_Value != value)
                {
                    _Value = value;
                    GDEDataManager.SetInt( _key + "_" + ValueKey, _Value);
                }
            }
        }
        public string Name
        {
            get{
                return _Name;
            }
            // The != here compares string contents, so an equal string stores nothing, while a
            // change to or from null counts as a change and is written; Description works the same
            // way.
            set{
                if (_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString( _key + "_" + NameKey, _Name);
                }
            }
        }
        public string Description
        {
            get{
                return _Description;
            }
            set{
                if (_Description != value)
                {
                    _Description = value;
                    GDEDataManager.SetString( _key + "_" + DescriptionKey, _Description);
                }
            }
        }
        #endregion

        #region Load Methods
        /// <summary>
        /// Takes definition values from the dictionary, then lets saved data for this key be read
        /// over them; a null dictionary goes straight to the saved data.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetInt(IDKey, out _ID);
            dict.TryGetInt(ValueKey, out _Value);
            dict.TryGetString(NameKey, out _Name);
            dict.TryGetString(DescriptionKey, out _Description);
            
            LoadFromSavedData(dataKey);
        }
        /// <summary>
        /// Each field's current value is passed as the second argument of its Get call and the
        /// result replaces it, so calling this after LoadFromDict differs from calling it on a
        /// fresh object.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _ID = GDEDataManager.GetInt( _key + "_" + IDKey, _ID);
            _Value = GDEDataManager.GetInt( _key + "_" + ValueKey, _Value);
            _Name = GDEDataManager.GetString( _key + "_" + NameKey, _Name);
            _Description = GDEDataManager.GetString( _key + "_" + DescriptionKey, _Description);
        }
        #endregion
        
        #region Reset Methods
        /// <summary>
        /// Resets the stored ID through GDEDataManager, then fetches this record's dictionary and
        /// reads the ID back from it; the other three resets repeat this with their own key.
        /// </summary>
        public void Reset_ID()
        {
            GDEDataManager.ResetToDefault(_key, IDKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(IDKey, out _ID);
        }
        public void Reset_Value()
        {
            GDEDataManager.ResetToDefault(_key, ValueKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(ValueKey, out _Value);
        }
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(NameKey, out _Name);
        }
        public void Reset_Description()
        {
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(DescriptionKey, out _Description);
        }
        /// <summary>
        /// Resets all four stored fields, then reloads through LoadFromDict so every field reflects
        /// the refreshed dictionary and saved data in one pass, rather than reading each field back
        /// separately.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, IDKey);
            GDEDataManager.ResetToDefault(_key, NameKey);
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
            GDEDataManager.ResetToDefault(_key, ValueKey);

            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
