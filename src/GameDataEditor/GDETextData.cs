/*
 * Holds one record with an ID and a list of strings, stored in GDEDataManager under keys made of
 * the record key, an underscore and the field name. Loading copies from a dictionary and then from
 * saved data, the ID setter writes on change, Set_ContentList writes the list, and resets restore
 * defaults before reloading.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDETextData : IGDEData
    {
        public GDETextData()
        {
            _key = string.Empty;
        }

        public GDETextData( string key )
        {
            _key = key;
        }
    
        #region Keys
        private static string IDKey = "ID";
        private static string ContentListKey = "ContentList";
        #endregion
        
        #region Variable Declarations
        private int _ID;
        /// <summary>
        /// A plain public list, so edits to it are saved only through Set_ContentList.
        /// </summary>
        public List<string> ContentList;
        #endregion
        
        #region Variable Properties
        public int ID
        {
            get { return _ID; }
            set
            {
                if (_ID != value)
                {
                    _ID = value;
                    // Written only when the ID changes, under a key such as Intro_ID for a record
                    // key of Intro.
                    GDEDataManager.SetInt( _key+"_"+IDKey, _ID );
                }
            }
        }
        #endregion

        #region Custom List Functions
        /*
         * Saves the data in the ContentList to file
         */
        public void Set_ContentList()
        {
            GDEDataManager.SetStringList( _key+"_"+ContentListKey, ContentList);
        }
        #endregion

        #region Load Functions
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }
            // Load variables from dictionary
            dict.TryGetInt( IDKey, out _ID);
            // The string list is replaced by whatever the out call assigns. Saved data is then
            // read with this value passed in.
            dict.TryGetStringList( ContentListKey, out ContentList);
            LoadFromSavedData(dataKey);
        }
    
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            // Load variables from saved data
            _ID = GDEDataManager.GetInt(_key+"_"+IDKey, _ID);
            // The returned list replaces the field reference.
            ContentList = GDEDataManager.GetStringList(_key+"_"+ContentListKey, ContentList);
        }
        #endregion

        #region Individual Reset Functions

        public void Reset_ID()
        {
            GDEDataManager.ResetToDefault(_key, IDKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(IDKey, out _ID);
        }
        public void Reset_ContentList()
        {
            GDEDataManager.ResetToDefault(_key, ContentListKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Unlike the record-list resets elsewhere, this reloads only from the dictionary.
            // There is no saved-data read and no per-element reset, since the elements are
            // strings.
            dict.TryGetStringList(ContentListKey, out ContentList);
        }
        #endregion
        
        #region Reset
        /*
         * Resets all variables to their default values from GDE
         */
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, IDKey );
            GDEDataManager.ResetToDefault( _key, ContentListKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Both keys are reset first, then a full load refreshes both fields.
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
