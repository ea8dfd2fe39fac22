/*
 * Holds one PEvent entry, found by a string key, with an ID, a name, a description and a list of
 * GDEConditionData entries. Loading takes two passes. LoadFromDict first copies defaults out of a
 * dictionary. LoadFromSavedData then reads from GDEDataManager under keys built from the entry
 * key, an underscore and the field name. Property setters write a changed value through
 * GDEDataManager at once, but the condition list is written only when Set_ConditionList is called.
 * Each Reset method resets one stored field through GDEDataManager, then rereads that field from
 * the dictionary that Get returns for the entry key.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDEPEventData : IGDEData
    {
        /// <summary>
        /// Leaves the key empty; LoadFromDict or LoadFromSavedData sets it before any stored value
        /// is read.
        /// </summary>
        public GDEPEventData()
        {
            _key = string.Empty;
        }
        public GDEPEventData( string key )
        {
            _key = key;
        }
        
        private int _ID;
        private string _Name;
        private string _Description;
        /// <summary>
        /// Public and mutable, so changes to the list or its elements are not stored until
        /// Set_ConditionList is called.
        /// </summary>
        public List<GDEConditionData> ConditionList;
        
        /// <summary>
        /// Each name is both the lookup key in the default dictionary and the suffix of the saved
        /// key; for example, entry key "evt1" gives "evt1_ID".
        /// </summary>
        private static string IDKey = "ID";
        private static string NameKey = "Name";
        private static string DescriptionKey = "Description";
        private static string ConditionListKey = "ConditionList";
        
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // The inequality guard skips SetInt when the same value is assigned again, so
                // repeated assignments do not write.
                if( _ID != value )
                {
                    _ID = value;             
                    GDEDataManager.SetInt( _key+"_"+IDKey, _ID );
                }
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if( _Name != value )
                {
                    _Name = value;             
                    GDEDataManager.SetString( _key+"_"+NameKey, _Name );
                }
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                if( _Description != value )
                {
                    _Description = value;             
                    GDEDataManager.SetString( _key+"_"+DescriptionKey, _Description );
                }
            }
        }

        /// <summary>
        /// Stores the whole ConditionList under the entry key plus "_ConditionList"; call it after
        /// adding, removing or changing conditions.
        /// </summary>
        public void Set_ConditionList() {
            GDEDataManager.SetCustomList<GDEConditionData> (_key + "_" + ConditionListKey, ConditionList);
        }
                 
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            
            // Without a dictionary, the fields keep their current values, and those values are
            // what LoadFromSavedData hands to each getter.
            if( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}

            // Dictionary values are read first so that LoadFromSavedData, which passes each
            // field's current value into the matching GDEDataManager getter, reads saved data on
            // top of them.
            dict.TryGetInt( IDKey, out _ID );
            dict.TryGetString( NameKey, out _Name );
            dict.TryGetString( DescriptionKey, out _Description );
            dict.TryGetCustomList<GDEConditionData> ( ConditionListKey, out ConditionList );

            LoadFromSavedData( dataKey );
        }
        
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            
            _ID = GDEDataManager.GetInt( _key+"_"+IDKey, _ID );
            _Name = GDEDataManager.GetString( _key+"_"+NameKey, _Name );
            _Description = GDEDataManager.GetString( _key+"_"+DescriptionKey, _Description );
            ConditionList = GDEDataManager.GetCustomList<GDEConditionData>( _key+"_"+ConditionListKey, ConditionList );
        }

        /// <summary>
        /// Resets the stored ID, then reloads _ID from the entry's dictionary; unlike the setter,
        /// it writes nothing back through SetInt.
        /// </summary>
        public void Reset_ID() {
            GDEDataManager.ResetToDefault( _key, IDKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( IDKey, out _ID );
        }
        public void Reset_Name() {
            GDEDataManager.ResetToDefault( _key, NameKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( NameKey, out _Name );
        }
        public void Reset_Description() {
            GDEDataManager.ResetToDefault( _key, DescriptionKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( DescriptionKey, out _Description );
        }
        public void Reset_ConditionList() {
            GDEDataManager.ResetToDefault( _key, ConditionListKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // The list read from the dictionary becomes the second argument of GetCustomList, and
            // then each condition's own ResetAll runs so nested values are reset too.
            dict.TryGetCustomList< GDEConditionData > ( ConditionListKey, out ConditionList );

            ConditionList = GDEDataManager.GetCustomList<GDEConditionData>( _key+"_"+ConditionListKey, ConditionList );
			ConditionList.ForEach ( ( x ) => { x.ResetAll(); } );
        }
        
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, IDKey );
			GDEDataManager.ResetToDefault( _key, NameKey );
			GDEDataManager.ResetToDefault( _key, DescriptionKey );
            GDEDataManager.ResetToDefault( _key, ConditionListKey );

            // This resets the ConditionList key a second time and resets each condition, all
            // before LoadFromDict rebuilds the list.
            Reset_ConditionList();
            
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // Reloads every field, the list included, through the same two-pass path used at first
            // load.
            LoadFromDict( _key, dict );
        }
    }
}
