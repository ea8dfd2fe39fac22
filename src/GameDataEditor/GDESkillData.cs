/*
 * Holds one skill entry: an ID, two integers Value_1 and Value_2, a name, a description and a
 * type. It loads defaults from a dictionary, then reads values saved in GDEDataManager under keys
 * built from the entry key, an underscore and the field name. Setters write a changed value
 * through at once. It has no list field, so its ResetAll only resets its own six keys and reloads;
 * GDERobotData.Reset_SkillList calls that ResetAll on each skill in a robot's list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDESkillData : IGDEData
    {
        /// <summary>
        /// Leaves the key empty until a Load method assigns one.
        /// </summary>
        public GDESkillData()
        {
            _key = string.Empty;
        }
        /// <summary>
        /// Sets the key up front; the fields stay at their type defaults until LoadFromDict or
        /// LoadFromSavedData runs.
        /// </summary>
        public GDESkillData( string key )
        {
            _key = key;
        }
        
        private int _ID;
        private int _Value_1;
        private int _Value_2;
        private string _Name;
        private string _Description;
        private string _Type;
        
        /// <summary>
        /// Each name is a dictionary key and a saved-key suffix; for example, entry key
        /// "skill_fire" with Value_1Key gives "skill_fire_Value_1".
        /// </summary>
        private static string IDKey = "ID";
        private static string Value_1Key = "Value_1";
        private static string Value_2Key = "Value_2";
        private static string NameKey = "Name";
        private static string DescriptionKey = "Description";
        private static string TypeKey = "Type";
        
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if( _ID != value )
                {
                    _ID = value;             
                    GDEDataManager.SetInt( _key+"_"+IDKey, _ID );
                }
            }
        }

        public int Value_1
        {
            get
            {
                return _Value_1;
            }
            set
            {
                // Writes through SetInt only on a real change, so assigning the same Value_1 twice
                // stores it once.
                if( _Value_1 != value )
                {
                    _Value_1 = value;             
                    GDEDataManager.SetInt( _key+"_"+Value_1Key, _Value_1 );
                }
            }
        }

        public int Value_2
        {
            get
            {
                return _Value_2;
            }
            set
            {
                if( _Value_2 != value )
                {
                    _Value_2 = value;             
                    GDEDataManager.SetInt( _key+"_"+Value_2Key, _Value_2 );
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
                // String comparison is by value, and assigning null over a null name also skips
                // the write.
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
                 
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            // The key is set first because LoadFromSavedData, reached on both paths, builds saved
            // keys from it.
            _key = dataKey;
            
            if( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}

            // Defaults go into the fields first, because LoadFromSavedData passes each field's
            // value as the second argument of its getter and assigns the result back.
            dict.TryGetInt( IDKey, out _ID );
            dict.TryGetInt( Value_1Key, out _Value_1 );
            dict.TryGetInt( Value_2Key, out _Value_2 );
            dict.TryGetString( NameKey, out _Name );
            dict.TryGetString( DescriptionKey, out _Description );
            dict.TryGetString( TypeKey, out _Type );

            LoadFromSavedData( dataKey );
        }
        
        public override void LoadFromSavedData( string dataKey )
        {
            // Every saved key is rebuilt from dataKey, so loading under another key switches which
            // stored values the setters later overwrite.
            _key = dataKey;
            
            _ID = GDEDataManager.GetInt( _key+"_"+IDKey, _ID );
            _Value_1 = GDEDataManager.GetInt( _key+"_"+Value_1Key, _Value_1 );
            _Value_2 = GDEDataManager.GetInt( _key+"_"+Value_2Key, _Value_2 );
            _Name = GDEDataManager.GetString( _key+"_"+NameKey, _Name );
            _Description = GDEDataManager.GetString( _key+"_"+DescriptionKey, _Description );
            _Type = GDEDataManager.GetString( _key+"_"+TypeKey, _Type );
        }

        public void Reset_ID() {
            GDEDataManager.ResetToDefault( _key, IDKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // Rereads only _ID from the entry's dictionary; the other fields keep their values.
            dict.TryGetInt( IDKey, out _ID );
        }
        public void Reset_Value_1() {
            GDEDataManager.ResetToDefault( _key, Value_1Key );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( Value_1Key, out _Value_1 );
        }
        public void Reset_Value_2() {
            GDEDataManager.ResetToDefault( _key, Value_2Key );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( Value_2Key, out _Value_2 );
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
        public void Reset_Type() {
            GDEDataManager.ResetToDefault( _key, TypeKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( TypeKey, out _Type );
        }
        
        /// <summary>
        /// Resets the six stored keys one by one; unlike the robot and event classes, there is no
        /// nested list to reset.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, IDKey );
			GDEDataManager.ResetToDefault( _key, NameKey );
			GDEDataManager.ResetToDefault( _key, DescriptionKey );
			GDEDataManager.ResetToDefault( _key, TypeKey );
			GDEDataManager.ResetToDefault( _key, Value_1Key );
			GDEDataManager.ResetToDefault( _key, Value_2Key );

            
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // Hands the fetched dictionary to LoadFromDict, which reads only saved data if the
            // dictionary is null.
            LoadFromDict( _key, dict );
        }
    }
}
