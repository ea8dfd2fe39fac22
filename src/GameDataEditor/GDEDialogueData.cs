/*
 * Holds one dialogue entry's eight fields and keeps them in step with GDEDataManager's saved
 * store. Loading sets each field from the data set's dictionary first, then lets any saved value
 * for _key+"_"+field replace it. Setters write to the saved store only when the value changes.
 * ResetAll removes every saved field and loads again, so the data set's values stand.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// Generated record for one dialogue entry: who speaks, the text, the background, music and
    /// sound, and the entry that follows, stored under _key+"_"+field name.
    /// </summary>
    public class GDEDialogueData : IGDEData
    {
        /// <summary>
        /// BuildRecords and TryGetCustom need this constructor for new T(); the key stays empty
        /// until a load sets it.
        /// </summary>
        public GDEDialogueData()
        {
            _key = string.Empty;
        }

        public GDEDialogueData( string key )
        {
            _key = key;
        }
    
        #region Keys
        /// <summary>
        /// Each key is both the field's name in the data set and the suffix of its saved key; for
        /// record "d1", NextID is saved under "d1_NextID".
        /// </summary>
        private static string IDKey = "ID";
        private static string NextIDKey = "NextID";
        private static string ContentKey = "Content";
        private static string NameKey = "Name";
        private static string BGMKey = "BGM";
        private static string SEKey = "SE";
        private static string ImageNameKey = "ImageName";
        private static string TypeKey = "Type";
        #endregion
        
        #region Variable Declarations
        /// <summary>
        /// Load functions write these directly, so loading never adds to the saved store.
        /// </summary>
        private int _ID;
        private int _NextID;
        private string _Content;
        private string _Name;
        private string _BGM;
        private string _SE;
        private string _ImageName;
        private string _Type;
        #endregion
        
        #region Variable Properties
        public int ID
        {
            get { return _ID; }
            set
            {
                // Setting ID 3 when it is already 3 saves nothing, so a field that was never
                // changed keeps reading from the data set.
                if (_ID != value)
                {
                    _ID = value;
                    GDEDataManager.SetInt( _key+"_"+IDKey, _ID );
                }
            }
        }
        public int NextID
        {
            get { return _NextID; }
            set
            {
                if (_NextID != value)
                {
                    _NextID = value;
                    GDEDataManager.SetInt( _key+"_"+NextIDKey, _NextID );
                }
            }
        }
        public string Content
        {
            get { return _Content; }
            set
            {
                // String != compares by value, so assigning equal text saves nothing, and neither
                // does null over null.
                if (_Content != value)
                {
                    _Content = value;
                    GDEDataManager.SetString( _key+"_"+ContentKey, _Content );
                }
            }
        }
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString( _key+"_"+NameKey, _Name );
                }
            }
        }
        public string BGM
        {
            get { return _BGM; }
            set
            {
                if (_BGM != value)
                {
                    _BGM = value;
                    GDEDataManager.SetString( _key+"_"+BGMKey, _BGM );
                }
            }
        }
        public string SE
        {
            get { return _SE; }
            set
            {
                if (_SE != value)
                {
                    _SE = value;
                    GDEDataManager.SetString( _key+"_"+SEKey, _SE );
                }
            }
        }
        public string ImageName
        {
            get { return _ImageName; }
            set
            {
                if (_ImageName != value)
                {
                    _ImageName = value;
                    GDEDataManager.SetString( _key+"_"+ImageNameKey, _ImageName );
                }
            }
        }
        public string Type
        {
            get { return _Type; }
            set
            {
                if (_Type != value)
                {
                    _Type = value;
                    GDEDataManager.SetString( _key+"_"+TypeKey, _Type );
                }
            }
        }
        #endregion

        #region Load Functions
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            // A null dictionary comes from Get for a key the data set lacks; the fields then keep
            // their values (0 and null on a new record), with any saved values applied on top.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }
            // Load variables from dictionary
            dict.TryGetInt( IDKey, out _ID);
            // A missing key sets the field to 0 or null. JSON numbers arrive as doubles, and
            // Convert.ToInt32 rounds them: 4.0 gives 4, and 2.5 gives 2.
            dict.TryGetInt( NextIDKey, out _NextID);
            dict.TryGetString( ContentKey, out _Content);
            dict.TryGetString( NameKey, out _Name);
            dict.TryGetString( BGMKey, out _BGM);
            dict.TryGetString( SEKey, out _SE);
            dict.TryGetString( ImageNameKey, out _ImageName);
            dict.TryGetString( TypeKey, out _Type);
            // Runs after the dictionary, so saved values win over the data set's.
            LoadFromSavedData(dataKey);
        }
    
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            // Load variables from saved data
            _ID = GDEDataManager.GetInt(_key+"_"+IDKey, _ID);
            _NextID = GDEDataManager.GetInt(_key+"_"+NextIDKey, _NextID);
            _Content = GDEDataManager.GetString(_key+"_"+ContentKey, _Content);
            _Name = GDEDataManager.GetString(_key+"_"+NameKey, _Name);
            _BGM = GDEDataManager.GetString(_key+"_"+BGMKey, _BGM);
            _SE = GDEDataManager.GetString(_key+"_"+SEKey, _SE);
            _ImageName = GDEDataManager.GetString(_key+"_"+ImageNameKey, _ImageName);
            _Type = GDEDataManager.GetString(_key+"_"+TypeKey, _Type);
        }
        #endregion
        
        #region Reset
        /*
         * Resets all variables to their default values from GDE
         */
        public void ResetAll()
        {
            // All eight saved values go before the reload; LoadFromSavedData then finds none and
            // the data set's values stand.
            GDEDataManager.ResetToDefault( _key, IDKey );
            GDEDataManager.ResetToDefault( _key, NextIDKey );
            GDEDataManager.ResetToDefault( _key, ContentKey );
            GDEDataManager.ResetToDefault( _key, NameKey );
            GDEDataManager.ResetToDefault( _key, BGMKey );
            GDEDataManager.ResetToDefault( _key, SEKey );
            GDEDataManager.ResetToDefault( _key, ImageNameKey );
            GDEDataManager.ResetToDefault( _key, TypeKey );
            Dictionary<string, object> dict;
            // The result is not checked; LoadFromDict handles a null dictionary.
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
