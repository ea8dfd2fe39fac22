/*
 * Holds a record with one bool and one int field, stored in GDEDataManager under keys made of the
 * record key, an underscore and the field name. Setters write on change, loading copies from a
 * dictionary and then from saved data, and resets restore defaults before reloading from the
 * dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDEappleData : IGDEData
    {
        public GDEappleData()
        {
            _key = string.Empty;
        }

        public GDEappleData( string key )
        {
            _key = key;
        }
    
        #region Keys
        /// <summary>
        /// Used bare for dictionary lookups and as suffixes of storage keys, for example
        /// Tree_apple2 for a record key of Tree.
        /// </summary>
        private static string appleKey = "apple";
        private static string apple2Key = "apple2";
        #endregion
        
        #region Variable Declarations
        private bool _apple;
        private int _apple2;
        #endregion
        
        #region Variable Properties
        public bool apple
        {
            get { return _apple; }
            set
            {
                // Written only when the value flips, so repeated assignments of the same bool make
                // one SetBool call at most.
                if (_apple != value)
                {
                    _apple = value;
                    GDEDataManager.SetBool( _key+"_"+appleKey, _apple );
                }
            }
        }
        public int apple2
        {
            get { return _apple2; }
            set
            {
                if (_apple2 != value)
                {
                    _apple2 = value;
                    GDEDataManager.SetInt( _key+"_"+apple2Key, _apple2 );
                }
            }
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
            dict.TryGetBool( appleKey, out _apple);
            dict.TryGetInt( apple2Key, out _apple2);
            // Saved data is read after both dictionary reads, so each Get receives the dictionary
            // value as its second argument.
            LoadFromSavedData(dataKey);
        }
    
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            // Load variables from saved data
            _apple = GDEDataManager.GetBool(_key+"_"+appleKey, _apple);
            _apple2 = GDEDataManager.GetInt(_key+"_"+apple2Key, _apple2);
        }
        #endregion

        #region Individual Reset Functions

        public void Reset_apple()
        {
            // Copies the restored value straight into the backing field, so the setter's write is
            // skipped.
            GDEDataManager.ResetToDefault(_key, appleKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(appleKey, out _apple);
        }
        public void Reset_apple2()
        {
            GDEDataManager.ResetToDefault(_key, apple2Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(apple2Key, out _apple2);
        }
        #endregion
        
        #region Reset
        /*
         * Resets all variables to their default values from GDE
         */
        public void ResetAll()
        {
            // Both keys are reset before a single reload, so neither field is read back until both
            // defaults are in place.
            GDEDataManager.ResetToDefault( _key, appleKey );
            GDEDataManager.ResetToDefault( _key, apple2Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
