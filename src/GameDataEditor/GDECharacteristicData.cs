/*
 * Holds one characteristic record (an int ID and Value, a string Name and Description) under a
 * string key. Each property setter sends a changed value to GDEDataManager under key_FieldName, so
 * key "Speed" writes Value to "Speed_Value". Loading reads the dictionary first and saved data
 * second. Resetting goes through GDEDataManager.ResetToDefault, then copies fields back from the
 * record's dictionary.
 */
using System;
using System.Collections.Generic;


namespace GameDataEditor
{
    [System.Serializable]
    public class GDECharacteristicData : IGDEData
    {
        /// <summary>
        /// Backing fields that load and reset code assign directly, without the write-through done
        /// by the setters.
        /// </summary>
        private int _ID;
        private int _Value;
        private string _Name;
        private string _Description;

        public GDECharacteristicData()
        {
            _key = string.Empty;
        }

        /// <summary>
        /// Binding the key here lets setters write under the right composite key before any load
        /// call.
        /// </summary>
        public GDECharacteristicData(string key)
        {
            this._key = key;
        }

        //Private Containers for data variables      
        private static string IDKey = "ID";
        private static string ValueKey = "Value";
        private static string NameKey = "Name";
        private static string DescriptionKey = "Description";

        public int ID
        { 
            get
            {
                
                return _ID;
            }
            set
            {
                // The equality check skips the SetInt call when the value is unchanged; the other
                // three setters guard their writes the same way.
                if (_ID != value)
                {
                    _ID = value;
                    GDEDataManager.SetInt( _key + "_" + IDKey, _ID);
                 
                }
            }
        }

        public int Value
        { 
            get
            {
                
                return _Value;
            }
            set
            {
                if (_Value != value)
                {
                    _Value = value;
                    GDEDataManager.SetInt( _key + "_" + ValueKey, _Value);
                 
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
                if (_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString( _key + "_" + NameKey, _Name);
                 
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
                if (_Description != value)
                {
                    _Description = value;
                    GDEDataManager.SetString( _key + "_" + DescriptionKey, _Description);
                 
                }
            }
        }



        /// <summary>
        /// With a null dictionary only saved data is read. Otherwise the dictionary values are
        /// taken first and then given to LoadFromSavedData as the second argument of each Get call,
        /// so the reads must stay in this order.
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
                dict.TryGetInt(IDKey, out _ID);
                dict.TryGetInt(ValueKey, out _Value);
                dict.TryGetString(NameKey, out _Name);
                dict.TryGetString(DescriptionKey, out _Description);
                LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Sets _key and reads all four fields from GDEDataManager under key_FieldName, handing in
        /// each field's current value.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _ID = GDEDataManager.GetInt(_key + "_" + IDKey,this._ID);
            _Value = GDEDataManager.GetInt(_key + "_" + ValueKey,this._Value);
            _Name = GDEDataManager.GetString(_key + "_" + NameKey,this._Name);
            _Description = GDEDataManager.GetString(_key + "_" + DescriptionKey,this._Description);
          
           
        }

        /// <summary>
        /// Resets the stored ID entry, fetches the record's dictionary, and copies ID from it into
        /// the field without calling the setter; the three Reset_ methods below do the same for
        /// their field.
        /// </summary>
        public void Reset_ID ()
        {
            GDEDataManager.ResetToDefault(_key, IDKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetInt(IDKey, out _ID);
        }

        public void Reset_Value ()
        {
            GDEDataManager.ResetToDefault(_key, ValueKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetInt(ValueKey, out _Value);
        }

        public void Reset_Name ()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetString(NameKey, out _Name);
        }

        public void Reset_Description ()
        {
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetString(DescriptionKey, out _Description);
        }

        /// <summary>
        /// Resets all four stored entries, then reloads every field through LoadFromDict; if Get
        /// yields no dictionary, that reads saved data alone.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, IDKey);
            GDEDataManager.ResetToDefault(_key, NameKey);
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
            GDEDataManager.ResetToDefault(_key, ValueKey);
             
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);    
            LoadFromDict(_key, dataForKeyIfExists);
        }
        

    }
}
