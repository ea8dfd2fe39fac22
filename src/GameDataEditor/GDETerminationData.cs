/*
 * Holds one record with a lock flag, an ID, a pollution value, a name and a list of building
 * records, kept in GDEDataManager under storage keys made of the record key, an underscore and the
 * field name. Loading copies fields from a dictionary and then from saved data. Property setters
 * write through when a value changes, and the building list is written only by Set_BuildingList.
 * Resets restore defaults in GDEDataManager and reload from the dictionary it returns, and
 * resetting the list also resets each building record in it.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDETerminationData : IGDEData
    {
        /// <summary>
        /// Leaves the record key empty until a load method assigns it, and every storage key here
        /// is built from that key.
        /// </summary>
        public GDETerminationData()
        {
            _key = string.Empty;
        }

        public GDETerminationData( string key )
        {
            _key = key;
        }
    
        #region Keys
        /// <summary>
        /// Bare names for dictionary lookups and suffixes for storage keys. For a record key of
        /// Zone1, Pollution is stored under Zone1_Pollution.
        /// </summary>
        private static string IsLockedKey = "IsLocked";
        private static string IDKey = "ID";
        private static string PollutionKey = "Pollution";
        private static string NameKey = "Name";
        private static string BuildingListKey = "BuildingList";
        #endregion
        
        #region Variable Declarations
        private bool _IsLocked;
        private int _ID;
        private int _Pollution;
        private string _Name;
        public List<GDEBuildingData> BuildingList;
        #endregion
        
        #region Variable Properties
        public bool IsLocked
        {
            get { return _IsLocked; }
            set
            {
                // The flag is written only when it flips, so setting true on an already locked
                // record makes no SetBool call.
                if (_IsLocked != value)
                {
                    _IsLocked = value;
                    GDEDataManager.SetBool( _key+"_"+IsLockedKey, _IsLocked );
                }
            }
        }
        public int ID
        {
            get { return _ID; }
            set
            {
                if (_ID != value)
                {
                    _ID = value;
                    GDEDataManager.SetInt( _key+"_"+IDKey, _ID );
                }
            }
        }
        public int Pollution
        {
            get { return _Pollution; }
            set
            {
                if (_Pollution != value)
                {
                    _Pollution = value;
                    GDEDataManager.SetInt( _key+"_"+PollutionKey, _Pollution );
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
        #endregion

        #region Custom List Functions
        /*
         * Saves the data in the BuildingList to file
         */
        public void Set_BuildingList()
        {
            // Changes made through the public BuildingList field reach GDEDataManager only when
            // this is called, since no setter watches the list.
            GDEDataManager.SetCustomList<GDEBuildingData>(_key+"_"+BuildingListKey, BuildingList);
        }
        #endregion

        #region Load Functions
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            // Without a dictionary, fields are read from saved data only, starting from their
            // current values.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }
            // Load variables from dictionary
            dict.TryGetBool( IsLockedKey, out _IsLocked);
            dict.TryGetInt( IDKey, out _ID);
            dict.TryGetInt( PollutionKey, out _Pollution);
            dict.TryGetString( NameKey, out _Name);
            dict.TryGetCustomList<GDEBuildingData>( BuildingListKey, out BuildingList);
            // Runs after all five dictionary reads, so each saved-data Get receives the dictionary
            // value as its second argument. The out arguments above replace the fields whether or
            // not their keys are present.
            LoadFromSavedData(dataKey);
        }
    
        public override void LoadFromSavedData( string dataKey )
        {
            // The key is set again because this public method may be called on its own.
            _key = dataKey;
            // Load variables from saved data
            _IsLocked = GDEDataManager.GetBool(_key+"_"+IsLockedKey, _IsLocked);
            _ID = GDEDataManager.GetInt(_key+"_"+IDKey, _ID);
            _Pollution = GDEDataManager.GetInt(_key+"_"+PollutionKey, _Pollution);
            _Name = GDEDataManager.GetString(_key+"_"+NameKey, _Name);
            // The list reference returned by GetCustomList replaces the field, so other holders of
            // the old list keep a separate object.
            BuildingList = GDEDataManager.GetCustomList<GDEBuildingData>(_key+"_"+BuildingListKey, BuildingList);
        }
        #endregion

        #region Individual Reset Functions

        public void Reset_IsLocked()
        {
            // The setter is bypassed, so the restored flag is copied into the field without
            // another SetBool.
            GDEDataManager.ResetToDefault(_key, IsLockedKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(IsLockedKey, out _IsLocked);
        }
        public void Reset_ID()
        {
            GDEDataManager.ResetToDefault(_key, IDKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(IDKey, out _ID);
        }
        public void Reset_Pollution()
        {
            GDEDataManager.ResetToDefault(_key, PollutionKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(PollutionKey, out _Pollution);
        }
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(NameKey, out _Name);
        }
        public void Reset_BuildingList()
        {
            // Reloads the list from the dictionary and then from saved data, as a full load does,
            // then calls ResetAll on each building record. An empty list resets nothing further.
            GDEDataManager.ResetToDefault(_key, BuildingListKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<GDEBuildingData>(BuildingListKey, out BuildingList);
            BuildingList = GDEDataManager.GetCustomList<GDEBuildingData>(_key+"_"+BuildingListKey, BuildingList);
            BuildingList.ForEach(x=>x.ResetAll());
        }
        #endregion
        
        #region Reset
        /*
         * Resets all variables to their default values from GDE
         */
        public void ResetAll()
        {
            // Restores defaults for all five keys. Reset_BuildingList then repeats the list key
            // and resets every element.
            GDEDataManager.ResetToDefault( _key, IDKey );
            GDEDataManager.ResetToDefault( _key, NameKey );
            GDEDataManager.ResetToDefault( _key, BuildingListKey );
            GDEDataManager.ResetToDefault( _key, PollutionKey );
            GDEDataManager.ResetToDefault( _key, IsLockedKey );
            Reset_BuildingList();
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Refreshes every field through the normal load path. A null dictionary from Get leads
            // to a saved-data-only load.
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
