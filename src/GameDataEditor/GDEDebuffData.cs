/*
 * Holds a debuff record made of an int ID and string Name, Description and Value, all under one
 * string key. Setters send changed values to GDEDataManager under key_FieldName; for example, key
 * "Poison" writes Description to "Poison_Description". LoadFromDict reads the dictionary, then
 * LoadFromSavedData reads GDEDataManager with those values passed in. The Reset_ methods and
 * ResetAll reset stored entries and then copy the dictionary's values back.
 */
using System;
using System.Collections.Generic;


namespace GameDataEditor
{
    [System.Serializable]
    public class GDEDebuffData : IGDEData
    {
        /// <summary>
        /// Backing fields that loading and reset code assign directly, skipping the write-through
        /// done by the setters.
        /// </summary>
        private int _ID;
        private string _Name;
        private string _Description;
        /// <summary>
        /// Value is stored and compared as a string here, so it is read with TryGetString and
        /// GetString and written with SetString.
        /// </summary>
        private string _Value;

        /// <summary>
        /// The empty key is replaced once LoadFromDict or LoadFromSavedData runs; setters used
        /// before that build keys such as "_Name".
        /// </summary>
        public GDEDebuffData()
        {
            _key = string.Empty;
        }

        public GDEDebuffData(string key)
        {
            this._key = key;
        }

        //Private Containers for data variables      
        private static string IDKey = "ID";
        private static string NameKey = "Name";
        private static string DescriptionKey = "Description";
        private static string ValueKey = "Value";

        public int ID
        { 
            get
            {
                
                return _ID;
            }
            set
            {
                // Only a differing value is written to GDEDataManager; the string setters below
                // compare contents, so an equal string writes nothing.
                if (_ID != value)
                {
                    _ID = value;
                    GDEDataManager.SetInt( _key + "_" + IDKey, _ID);
                 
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

        public string Value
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
                    GDEDataManager.SetString( _key + "_" + ValueKey, _Value);
                 
                }
            }
        }



        /// <summary>
        /// With a null dictionary only saved data is read. Otherwise the four dictionary reads come
        /// first, so LoadFromSavedData receives those values as the second argument of its Get
        /// calls.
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
                dict.TryGetString(NameKey, out _Name);
                dict.TryGetString(DescriptionKey, out _Description);
                dict.TryGetString(ValueKey, out _Value);
                LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Rebinds _key, then reads each of the four fields from GDEDataManager under
        /// key_FieldName, handing in the current field value.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _ID = GDEDataManager.GetInt(_key + "_" + IDKey,this._ID);
            _Name = GDEDataManager.GetString(_key + "_" + NameKey,this._Name);
            _Description = GDEDataManager.GetString(_key + "_" + DescriptionKey,this._Description);
            _Value = GDEDataManager.GetString(_key + "_" + ValueKey,this._Value);
          
           
        }

        /// <summary>
        /// Resets the stored ID entry, fetches the record's dictionary, and copies ID back into the
        /// field. The other three Reset_ methods repeat these steps for their own field.
        /// </summary>
        public void Reset_ID ()
        {
            GDEDataManager.ResetToDefault(_key, IDKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetInt(IDKey, out _ID);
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

        public void Reset_Value ()
        {
            GDEDataManager.ResetToDefault(_key, ValueKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetString(ValueKey, out _Value);
        }

        /// <summary>
        /// Resets all four stored entries, then reloads through LoadFromDict, which reads saved
        /// data only when Get yields no dictionary.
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
