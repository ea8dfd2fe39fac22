/*
 * Holds one building record under a string key, keeping each field in memory and mirroring changes
 * to GDEDataManager under composite keys made of the record key, an underscore and the field name;
 * for example, key "Tower" stores Distance under "Tower_Distance". LoadFromDict fills the fields
 * from a dictionary and then calls LoadFromSavedData, which reads each composite key through
 * GDEDataManager and passes in the value already held. ResetAll and the Reset_ methods ask
 * GDEDataManager to reset stored entries, then copy the values back from the record's dictionary.
 * Scalar properties write through when they change. The two lists are public fields that reach
 * GDEDataManager only through Set_PointList and Set_EnemyList.
 */
using System;
using System.Collections.Generic;


namespace GameDataEditor
{
    [System.Serializable]
    public class GDEBuildingData : IGDEData
    {
        /// <summary>
        /// Backing fields for the scalar properties. LoadFromDict, LoadFromSavedData and the Reset_
        /// methods assign them directly, bypassing the setters, so those paths issue no
        /// GDEDataManager write.
        /// </summary>
        private bool _IsLocked;
        private int _ID;
        private int _Distance;
        private int _Defence;
        private string _Name;
        private string _Type;
        /// <summary>
        /// Public list fields with no write-through: edits to a list or its elements are passed on
        /// only when Set_PointList or Set_EnemyList is called.
        /// </summary>
        public List<UnityEngine.GameObject> PointList;
        public List<GDEEnemyData> EnemyList;

        /// <summary>
        /// Starts with an empty key; LoadFromDict or LoadFromSavedData later sets the key that
        /// every composite key is built from.
        /// </summary>
        public GDEBuildingData()
        {
            _key = string.Empty;
        }

        public GDEBuildingData(string key)
        {
            this._key = key;
        }

        //Private Containers for data variables      
        private static string IsLockedKey = "IsLocked";
        /// <summary>
        /// These names serve both as dictionary keys in LoadFromDict and the Reset_ methods and as
        /// the suffix of each composite key sent to GDEDataManager.
        /// </summary>
        private static string IDKey = "ID";
        private static string DistanceKey = "Distance";
        private static string DefenceKey = "Defence";
        private static string NameKey = "Name";
        private static string TypeKey = "Type";
        private static string PointListKey = "PointList";
        private static string EnemyListKey = "EnemyList";

        public bool IsLocked
        { 
            get
            {
                
                return _IsLocked;
            }
            set
            {
                // Only a changed value reaches GDEDataManager, so assigning the current value
                // again issues no SetBool call.
                if (_IsLocked != value)
                {
                    _IsLocked = value;
                    GDEDataManager.SetBool( _key + "_" + IsLockedKey, _IsLocked);
                 
                }
            }
        }

        public int ID
        { 
            get
            {
                
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    _ID = value;
                    GDEDataManager.SetInt( _key + "_" + IDKey, _ID);
                 
                }
            }
        }

        public int Distance
        { 
            get
            {
                
                return _Distance;
            }
            set
            {
                if (_Distance != value)
                {
                    _Distance = value;
                    GDEDataManager.SetInt( _key + "_" + DistanceKey, _Distance);
                 
                }
            }
        }

        public int Defence
        { 
            get
            {
                
                return _Defence;
            }
            set
            {
                if (_Defence != value)
                {
                    _Defence = value;
                    GDEDataManager.SetInt( _key + "_" + DefenceKey, _Defence);
                 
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
                // String != compares contents, so assigning an equal string, even a different
                // instance, writes nothing.
                if (_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString( _key + "_" + NameKey, _Name);
                 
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
                if (_Type != value)
                {
                    _Type = value;
                    GDEDataManager.SetString( _key + "_" + TypeKey, _Type);
                 
                }
            }
        }

        /// <summary>
        /// Sends the whole current PointList under key_PointList; call it after editing the list,
        /// since the field has no setter to do this.
        /// </summary>
        public void Set_PointList()
        {
            GDEDataManager.SetGameObjectList( _key + "_" + PointListKey, PointList);
        }

        public void Set_EnemyList()
        {
            GDEDataManager.SetCustomList<GDEEnemyData>( _key + "_" + EnemyListKey, EnemyList);
        }

 


        /// <summary>
        /// A null dictionary means only saved data is read. Otherwise each field is first taken
        /// from the dictionary, and LoadFromSavedData then runs with those values passed as the
        /// second argument of each Get call, so the two steps must keep this order.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
     
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
           
            else
            {
                dict.TryGetBool(IsLockedKey, out _IsLocked);
                dict.TryGetInt(IDKey, out _ID);
                dict.TryGetInt(DistanceKey, out _Distance);
                dict.TryGetInt(DefenceKey, out _Defence);
                dict.TryGetString(NameKey, out _Name);
                dict.TryGetString(TypeKey, out _Type);
                dict.TryGetGameObjectList(PointListKey, out PointList);
                dict.TryGetCustomList<GDEEnemyData>(EnemyListKey, out EnemyList);
                LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Re-reads every field, both lists included, from GDEDataManager under key_FieldName,
        /// handing in the field's current value; it also rebinds _key, so it can be called on its
        /// own.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _IsLocked = GDEDataManager.GetBool(_key + "_" + IsLockedKey,this._IsLocked);
            _ID = GDEDataManager.GetInt(_key + "_" + IDKey,this._ID);
            _Distance = GDEDataManager.GetInt(_key + "_" + DistanceKey,this._Distance);
            _Defence = GDEDataManager.GetInt(_key + "_" + DefenceKey,this._Defence);
            _Name = GDEDataManager.GetString(_key + "_" + NameKey,this._Name);
            _Type = GDEDataManager.GetString(_key + "_" + TypeKey,this._Type);
            PointList = GDEDataManager.GetGameObjectList(_key + "_" + PointListKey,this.PointList);
            EnemyList = GDEDataManager.GetCustomList<GDEEnemyData>(_key + "_" + EnemyListKey,this.EnemyList);
          
           
        }

        /// <summary>
        /// Resets the stored IsLocked entry, fetches the record's dictionary, and copies IsLocked
        /// from it into the field. The Reset_ methods below follow the same three steps for their
        /// own field.
        /// </summary>
        public void Reset_IsLocked ()
        {
            GDEDataManager.ResetToDefault(_key, IsLockedKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetBool(IsLockedKey, out _IsLocked);
        }

        public void Reset_ID ()
        {
            GDEDataManager.ResetToDefault(_key, IDKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetInt(IDKey, out _ID);
        }

        public void Reset_Distance ()
        {
            GDEDataManager.ResetToDefault(_key, DistanceKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetInt(DistanceKey, out _Distance);
        }

        public void Reset_Defence ()
        {
            GDEDataManager.ResetToDefault(_key, DefenceKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetInt(DefenceKey, out _Defence);
        }

        public void Reset_Name ()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetString(NameKey, out _Name);
        }

        public void Reset_Type ()
        {
            GDEDataManager.ResetToDefault(_key, TypeKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetString(TypeKey, out _Type);
        }

        public void Reset_PointList ()
        {
            GDEDataManager.ResetToDefault(_key, PointListKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetGameObjectList(PointListKey, out PointList);
        }

        /// <summary>
        /// Unlike the other Reset_ methods, this reads the list from the dictionary, then replaces
        /// it with GDEDataManager's list for key_EnemyList (passing the dictionary list in), and
        /// finally calls ResetAll on every enemy in the result.
        /// </summary>
        public void Reset_EnemyList ()
        {
            GDEDataManager.ResetToDefault(_key, EnemyListKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetCustomList<GDEEnemyData>(EnemyListKey, out EnemyList);
            EnemyList = GDEDataManager.GetCustomList<GDEEnemyData>( _key + "_" + EnemyListKey, this.EnemyList);
            EnemyList.ForEach(x => x.ResetAll());
        }

        /// <summary>
        /// Resets all eight stored entries, then calls Reset_EnemyList so the nested enemy records
        /// are reset too. Finally it reloads every field through LoadFromDict with the record's
        /// dictionary; if Get yields null, that falls back to saved data alone.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            GDEDataManager.ResetToDefault(_key, IDKey);
            GDEDataManager.ResetToDefault(_key, TypeKey);
            GDEDataManager.ResetToDefault(_key, DistanceKey);
            GDEDataManager.ResetToDefault(_key, PointListKey);
            GDEDataManager.ResetToDefault(_key, DefenceKey);
            GDEDataManager.ResetToDefault(_key, IsLockedKey);
            GDEDataManager.ResetToDefault(_key, EnemyListKey);
            Reset_EnemyList();
             
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);    
            LoadFromDict(_key, dataForKeyIfExists);
        }
        

    }
}
