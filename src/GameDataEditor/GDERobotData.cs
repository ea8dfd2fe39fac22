/*
 * Holds one robot entry: an ID, Agility, Intelligenc, HP and MaxHP, a name, a type and a list of
 * GDESkillData. Values arrive in two passes: first from a default dictionary in LoadFromDict, then
 * from GDEDataManager's saved store in LoadFromSavedData. Each saved key is the entry key, an
 * underscore and the field name. Setters store a changed value at once with the matching typed
 * call (SetInt, SetFloat or SetString), while SkillList is stored only through Set_SkillList.
 * ResetAll resets every stored field, runs each skill's own ResetAll, and reloads the whole entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDERobotData : IGDEData
    {
        /// <summary>
        /// Leaves the key empty until LoadFromDict or LoadFromSavedData assigns one; the setters
        /// build their saved keys from whatever key is current.
        /// </summary>
        public GDERobotData()
        {
            _key = string.Empty;
        }
        public GDERobotData( string key )
        {
            _key = key;
        }
        
        private int _ID;
        private int _Agility;
        private int _Intelligenc;
        /// <summary>
        /// HP and MaxHP are loaded, stored and reset separately; nothing in this class keeps HP
        /// within MaxHP.
        /// </summary>
        private float _HP;
        private float _MaxHP;
        private string _Name;
        private string _Type;
        /// <summary>
        /// Public and mutable, so changes to the list or to any skill in it are not stored until
        /// Set_SkillList is called.
        /// </summary>
        public List<GDESkillData> SkillList;
        
        /// <summary>
        /// These names serve as dictionary keys and as saved-key suffixes; for example, entry key
        /// "robot3" with MaxHPKey gives "robot3_MaxHP".
        /// </summary>
        private static string IDKey = "ID";
        private static string AgilityKey = "Agility";
        private static string IntelligencKey = "Intelligenc";
        private static string HPKey = "HP";
        private static string MaxHPKey = "MaxHP";
        private static string NameKey = "Name";
        private static string TypeKey = "Type";
        private static string SkillListKey = "SkillList";
        
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Writes through SetInt only when the value actually changes; assigning the
                // current ID again does nothing.
                if( _ID != value )
                {
                    _ID = value;             
                    GDEDataManager.SetInt( _key+"_"+IDKey, _ID );
                }
            }
        }

        public int Agility
        {
            get
            {
                return _Agility;
            }
            set
            {
                if( _Agility != value )
                {
                    _Agility = value;             
                    GDEDataManager.SetInt( _key+"_"+AgilityKey, _Agility );
                }
            }
        }

        public int Intelligenc
        {
            get
            {
                return _Intelligenc;
            }
            set
            {
                if( _Intelligenc != value )
                {
                    _Intelligenc = value;             
                    GDEDataManager.SetInt( _key+"_"+IntelligencKey, _Intelligenc );
                }
            }
        }

        public float HP
        {
            get
            {
                return _HP;
            }
            set
            {
                // Float comparison is exact: setting 10.0 over 10.0 skips the write, while 10.0 to
                // 10.000001 calls SetFloat. NaN never equals itself, so assigning NaN always
                // writes.
                if( _HP != value )
                {
                    _HP = value;             
                    GDEDataManager.SetFloat( _key+"_"+HPKey, _HP );
                }
            }
        }

        public float MaxHP
        {
            get
            {
                return _MaxHP;
            }
            set
            {
                if( _MaxHP != value )
                {
                    _MaxHP = value;             
                    GDEDataManager.SetFloat( _key+"_"+MaxHPKey, _MaxHP );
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
                // String comparison is by value, so assigning an equal string built elsewhere
                // causes no write.
                if( _Name != value )
                {
                    _Name = value;             
                    GDEDataManager.SetString( _key+"_"+NameKey, _Name );
                }
            }
        }

        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                if( _Type != value )
                {
                    _Type = value;             
                    GDEDataManager.SetString( _key+"_"+TypeKey, _Type );
                }
            }
        }

        /// <summary>
        /// Stores the whole SkillList under the entry key plus "_SkillList"; call it after the list
        /// or its skills change.
        /// </summary>
        public void Set_SkillList() {
            GDEDataManager.SetCustomList<GDESkillData> (_key + "_" + SkillListKey, SkillList);
        }
                 
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            
            // Without a dictionary, only saved data is read, with the fields' current values
            // passed to each getter.
            if( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}

            // Each TryGet reads one default into its field; LoadFromSavedData then passes that
            // field's value as the second argument of the matching getter, so saved data is read
            // last.
            dict.TryGetInt( IDKey, out _ID );
            dict.TryGetInt( AgilityKey, out _Agility );
            dict.TryGetInt( IntelligencKey, out _Intelligenc );
            dict.TryGetFloat( HPKey, out _HP );
            dict.TryGetFloat( MaxHPKey, out _MaxHP );
            dict.TryGetString( NameKey, out _Name );
            dict.TryGetString( TypeKey, out _Type );
            dict.TryGetCustomList<GDESkillData> ( SkillListKey, out SkillList );

            LoadFromSavedData( dataKey );
        }
        
        /// <summary>
        /// Can also be called on its own to refresh the fields from saved data, using their current
        /// values as the second argument to each getter.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            
            _ID = GDEDataManager.GetInt( _key+"_"+IDKey, _ID );
            _Agility = GDEDataManager.GetInt( _key+"_"+AgilityKey, _Agility );
            _Intelligenc = GDEDataManager.GetInt( _key+"_"+IntelligencKey, _Intelligenc );
            _HP = GDEDataManager.GetFloat( _key+"_"+HPKey, _HP );
            _MaxHP = GDEDataManager.GetFloat( _key+"_"+MaxHPKey, _MaxHP );
            _Name = GDEDataManager.GetString( _key+"_"+NameKey, _Name );
            _Type = GDEDataManager.GetString( _key+"_"+TypeKey, _Type );
            SkillList = GDEDataManager.GetCustomList<GDESkillData>( _key+"_"+SkillListKey, SkillList );
        }

        /// <summary>
        /// Resets the stored ID, then rereads _ID from the entry's dictionary; no SetInt call
        /// follows, so nothing is written back.
        /// </summary>
        public void Reset_ID() {
            GDEDataManager.ResetToDefault( _key, IDKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( IDKey, out _ID );
        }
        public void Reset_Agility() {
            GDEDataManager.ResetToDefault( _key, AgilityKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( AgilityKey, out _Agility );
        }
        public void Reset_Intelligenc() {
            GDEDataManager.ResetToDefault( _key, IntelligencKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( IntelligencKey, out _Intelligenc );
        }
        /// <summary>
        /// Only HP is restored; MaxHP keeps its current value, so call Reset_MaxHP or ResetAll when
        /// both must go back to defaults.
        /// </summary>
        public void Reset_HP() {
            GDEDataManager.ResetToDefault( _key, HPKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( HPKey, out _HP );
        }
        public void Reset_MaxHP() {
            GDEDataManager.ResetToDefault( _key, MaxHPKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( MaxHPKey, out _MaxHP );
        }
        public void Reset_Name() {
            GDEDataManager.ResetToDefault( _key, NameKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( NameKey, out _Name );
        }
        public void Reset_Type() {
            GDEDataManager.ResetToDefault( _key, TypeKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( TypeKey, out _Type );
        }
        public void Reset_SkillList() {
            GDEDataManager.ResetToDefault( _key, SkillListKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // The list read from the dictionary becomes the second argument of GetCustomList, and
            // then each skill's ResetAll resets that skill's own stored fields.
            dict.TryGetCustomList< GDESkillData > ( SkillListKey, out SkillList );

            SkillList = GDEDataManager.GetCustomList<GDESkillData>( _key+"_"+SkillListKey, SkillList );
			SkillList.ForEach ( ( x ) => { x.ResetAll(); } );
        }
        
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, IDKey );
			GDEDataManager.ResetToDefault( _key, NameKey );
			GDEDataManager.ResetToDefault( _key, HPKey );
			GDEDataManager.ResetToDefault( _key, TypeKey );
			GDEDataManager.ResetToDefault( _key, MaxHPKey );
			GDEDataManager.ResetToDefault( _key, AgilityKey );
			GDEDataManager.ResetToDefault( _key, IntelligencKey );
            GDEDataManager.ResetToDefault( _key, SkillListKey );

            // This resets the SkillList key a second time and resets every skill before
            // LoadFromDict rebuilds the list.
            Reset_SkillList();
            
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // Reloads every field and the list through the same dictionary-then-saved-data path
            // used at first load.
            LoadFromDict( _key, dict );
        }
    }
}
