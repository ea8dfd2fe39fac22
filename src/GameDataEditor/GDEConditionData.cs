/*
 * Holds a condition record made of an int ConditionValue and a string ConditionName under a string
 * key. Setters send changed values to GDEDataManager as key_ConditionValue and key_ConditionName.
 * Loading reads the dictionary first and then saved data, and each reset fetches the record's
 * dictionary again after resetting the stored entry.
 */
using System;
using System.Collections.Generic;


namespace GameDataEditor
{
    [System.Serializable]
    public class GDEConditionData : IGDEData
    {
        /// <summary>
        /// Assigned directly by loading and reset code, so those paths never trigger the setters'
        /// writes.
        /// </summary>
        private int _ConditionValue;
        private string _ConditionName;

        public GDEConditionData()
        {
            _key = string.Empty;
        }

        public GDEConditionData(string key)
        {
            this._key = key;
        }

        //Private Containers for data variables      
        private static string ConditionValueKey = "ConditionValue";
        private static string ConditionNameKey = "ConditionName";

        public int ConditionValue
        { 
            get
            {
                
                return _ConditionValue;
            }
            set
            {
                // Unchanged values are not written, so repeated assignment of the same number
                // issues no SetInt call.
                if (_ConditionValue != value)
                {
                    _ConditionValue = value;
                    GDEDataManager.SetInt( _key + "_" + ConditionValueKey, _ConditionValue);
                 
                }
            }
        }

        public string ConditionName
        { 
            get
            {
                
                return _ConditionName;
            }
            set
            {
                if (_ConditionName != value)
                {
                    _ConditionName = value;
                    GDEDataManager.SetString( _key + "_" + ConditionNameKey, _ConditionName);
                 
                }
            }
        }



        /// <summary>
        /// A null dictionary falls back to saved data only; otherwise dictionary values are read
        /// first and passed on to LoadFromSavedData.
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
                dict.TryGetInt(ConditionValueKey, out _ConditionValue);
                dict.TryGetString(ConditionNameKey, out _ConditionName);
                LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Rebinds _key, then reads both fields from GDEDataManager, giving each Get call the
        /// field's current value.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _ConditionValue = GDEDataManager.GetInt(_key + "_" + ConditionValueKey,this._ConditionValue);
            _ConditionName = GDEDataManager.GetString(_key + "_" + ConditionNameKey,this._ConditionName);
          
           
        }

        /// <summary>
        /// Reset, then re-read from the dictionary; ConditionName's reset below follows the same
        /// steps.
        /// </summary>
        public void Reset_ConditionValue ()
        {
            GDEDataManager.ResetToDefault(_key, ConditionValueKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetInt(ConditionValueKey, out _ConditionValue);
        }

        public void Reset_ConditionName ()
        {
            GDEDataManager.ResetToDefault(_key, ConditionNameKey);
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);
            dataForKeyIfExists.TryGetString(ConditionNameKey, out _ConditionName);
        }

        /// <summary>
        /// Resets both stored entries, then reloads both fields through LoadFromDict.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, ConditionNameKey);
            GDEDataManager.ResetToDefault(_key, ConditionValueKey);
             
            Dictionary<string,object> dataForKeyIfExists;
            GDEDataManager.Get(_key, out dataForKeyIfExists);    
            LoadFromDict(_key, dataForKeyIfExists);
        }
        

    }
}
