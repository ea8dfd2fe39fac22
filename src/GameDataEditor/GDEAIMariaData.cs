/*
 * Holds one record's technology, power and material points, water and food with their caps, and a
 * list of GDESurvivalData, mirroring each value into GDEDataManager under a composite key made of
 * the record key, an underscore and the field key. Loading fills the fields from a definition
 * dictionary first, then lets LoadFromSavedData read saved values over them. Property setters
 * write through at once, while the list is stored only when Set_ActiveSurvival is called. The
 * Reset methods restore defaults through GDEDataManager and read them back into the fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEAIMariaData : IGDEData
    {
        private int _TechnologyPoint;
        private int _PowerPoint;
        private int _MaterialPoint;
        private int _Water;
        private int _WaterMax;
        private int _Food;
        private int _FoodMax;
        /// <summary>
        /// Unlike the int fields, this list has no change-tracking property, so adding, removing or
        /// editing items changes only memory until Set_ActiveSurvival is called. Load and reset
        /// methods assign a new reference here, so a list a caller kept from before may no longer
        /// be the one this object holds.
        /// </summary>
        public List<GDESurvivalData> ActiveSurvival;

        #region Constructuors
        /// <summary>
        /// Leaves the key empty until LoadFromDict or LoadFromSavedData assigns it; setters or
        /// resets called before then build their composite keys from that empty key.
        /// </summary>
        public GDEAIMariaData()
        {
            _key = string.Empty;
        }
        
        public GDEAIMariaData (string key)
        {
            _key = key;
        }
        #endregion
        #region Keys
        /// <summary>
        /// Each name serves both as the lookup key in the definition dictionary and, after the
        /// record key and an underscore, as the saved-data key; with record key "hero1", Water is
        /// stored under "hero1_Water". Renaming one stops reads of values already stored under the
        /// old name.
        /// </summary>
        private static string TechnologyPointKey = "TechnologyPoint";
        private static string PowerPointKey = "PowerPoint";
        private static string MaterialPointKey = "MaterialPoint";
        private static string WaterKey = "Water";
        private static string WaterMaxKey = "WaterMax";
        private static string FoodKey = "Food";
        private static string FoodMaxKey = "FoodMax";
        private static string ActiveSurvivalKey = "ActiveSurvival";
        #endregion

        #region Accessors
        public int TechnologyPoint
        {
            get{
                return _TechnologyPoint;
            }
            // Calls GDEDataManager only when the value actually changes, so assigning the same
            // number stores nothing; every other int setter in this class follows this pattern
            // with its own key.
            set{
                if (_TechnologyPoint != value)
                {
                    _TechnologyPoint = value;
                    GDEDataManager.SetInt( _key + "_" + TechnologyPointKey, _TechnologyPoint);
                }
            }
        }
        public int PowerPoint
        {
            get{
                return _PowerPoint;
            }
            set{
                if (_PowerPoint != value)
                {
                    _PowerPoint = value;
                    GDEDataManager.SetInt( _key + "_" + PowerPointKey, _PowerPoint);
                }
            }
        }
        public int MaterialPoint
        {
            get{
                return _MaterialPoint;
            }
            set{
                if (_MaterialPoint != value)
                {
                    _MaterialPoint = value;
                    GDEDataManager.SetInt( _key + "_" + MaterialPointKey, _MaterialPoint);
                }
            }
        }
        public int Water
        {
            get{
                return _Water;
            }
            set{
                if (_Water != value)
                {
                    _Water = value;
                    GDEDataManager.SetInt( _key + "_" + WaterKey, _Water);
                }
            }
        }
        public int WaterMax
        {
            get{
                return _WaterMax;
            }
            set{
                if (_WaterMax != value)
                {
                    _WaterMax = value;
                    GDEDataManager.SetInt( _key + "_" + WaterMaxKey, _WaterMax);
                }
            }
        }
        public int Food
        {
            get{
                return _Food;
            }
            set{
                if (_Food != value)
                {
                    _Food = value;
                    GDEDataManager.SetInt( _key + "_" + FoodKey, _Food);
                }
            }
        }
        public int FoodMax
        {
            get{
                return _FoodMax;
            }
            set{
                if (_FoodMax != value)
                {
                    _FoodMax = value;
                    GDEDataManager.SetInt( _key + "_" + FoodMaxKey, _FoodMax);
                }
            }
        }

        /// <summary>
        /// Writes the whole current list under this record's composite key; call it after changing
        /// ActiveSurvival or its items, since nothing else in this class stores them.
        /// </summary>
        public void Set_ActiveSurvival()
        {
            GDEDataManager.SetCustomList( _key + "_" + ActiveSurvivalKey, ActiveSurvival);
        }
        #endregion

        #region Load Methods
        /// <summary>
        /// Assigns the record key, fills the fields from the definition dictionary, then hands off
        /// to LoadFromSavedData; with a null dictionary it skips straight to the saved data.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            // Reading into the fields first means these values are in place when LoadFromSavedData
            // passes each field as the second argument of its Get call.
            dict.TryGetInt(TechnologyPointKey, out _TechnologyPoint);
            dict.TryGetInt(PowerPointKey, out _PowerPoint);
            dict.TryGetInt(MaterialPointKey, out _MaterialPoint);
            dict.TryGetInt(WaterKey, out _Water);
            dict.TryGetInt(WaterMaxKey, out _WaterMax);
            dict.TryGetInt(FoodKey, out _Food);
            dict.TryGetInt(FoodMaxKey, out _FoodMax);
            dict.TryGetCustomList(ActiveSurvivalKey, out ActiveSurvival);
            
            // Runs after the dictionary reads so whatever GDEDataManager returns for this key is
            // what the fields end up holding.
            LoadFromSavedData(dataKey);
        }
        /// <summary>
        /// Each field's current value goes in as the second argument of its Get call and the result
        /// replaces the field, so the outcome depends on what the fields held beforehand; on a
        /// fresh object those are the type defaults.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _TechnologyPoint = GDEDataManager.GetInt( _key + "_" + TechnologyPointKey, _TechnologyPoint);
            _PowerPoint = GDEDataManager.GetInt( _key + "_" + PowerPointKey, _PowerPoint);
            _MaterialPoint = GDEDataManager.GetInt( _key + "_" + MaterialPointKey, _MaterialPoint);
            _Water = GDEDataManager.GetInt( _key + "_" + WaterKey, _Water);
            _WaterMax = GDEDataManager.GetInt( _key + "_" + WaterMaxKey, _WaterMax);
            _Food = GDEDataManager.GetInt( _key + "_" + FoodKey, _Food);
            _FoodMax = GDEDataManager.GetInt( _key + "_" + FoodMaxKey, _FoodMax);
            ActiveSurvival = GDEDataManager.GetCustomList( _key + "_" + ActiveSurvivalKey, ActiveSurvival);
        }
        #endregion
        
        #region Reset Methods
        /// <summary>
        /// Resets the stored value through GDEDataManager, fetches this record's dictionary and
        /// reads the field back from it; every other single-field reset here follows the same three
        /// steps with its own key.
        /// </summary>
        public void Reset_TechnologyPoint()
        {
            GDEDataManager.ResetToDefault(_key, TechnologyPointKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(TechnologyPointKey, out _TechnologyPoint);
        }
        public void Reset_PowerPoint()
        {
            GDEDataManager.ResetToDefault(_key, PowerPointKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(PowerPointKey, out _PowerPoint);
        }
        public void Reset_MaterialPoint()
        {
            GDEDataManager.ResetToDefault(_key, MaterialPointKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(MaterialPointKey, out _MaterialPoint);
        }
        public void Reset_Water()
        {
            GDEDataManager.ResetToDefault(_key, WaterKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(WaterKey, out _Water);
        }
        public void Reset_WaterMax()
        {
            GDEDataManager.ResetToDefault(_key, WaterMaxKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(WaterMaxKey, out _WaterMax);
        }
        public void Reset_Food()
        {
            GDEDataManager.ResetToDefault(_key, FoodKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(FoodKey, out _Food);
        }
        public void Reset_FoodMax()
        {
            GDEDataManager.ResetToDefault(_key, FoodMaxKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(FoodMaxKey, out _FoodMax);
        }
        public void Reset_ActiveSurvival()
        {
            GDEDataManager.ResetToDefault(_key, ActiveSurvivalKey);

            Dictionary<string, object> dict; 
            GDEDataManager.Get(_key, out dict);

            // Rereads the list from the dictionary and then from saved data, mirroring the order
            // LoadFromSavedData uses after LoadFromDict.
            dict.TryGetCustomList(ActiveSurvivalKey, out ActiveSurvival);
            ActiveSurvival = GDEDataManager.GetCustomList( _key + "_" + ActiveSurvivalKey, ActiveSurvival);
            // Resets every element as well, so nested survival records return to their defaults
            // along with the list.
            ActiveSurvival.ForEach(x => x.ResetAll());
        }
        /// <summary>
        /// Resets each stored field and the list with its elements, then reloads the whole object
        /// so the fields reflect the refreshed dictionary and saved data.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, TechnologyPointKey);
            GDEDataManager.ResetToDefault(_key, PowerPointKey);
            GDEDataManager.ResetToDefault(_key, MaterialPointKey);
            GDEDataManager.ResetToDefault(_key, WaterKey);
            GDEDataManager.ResetToDefault(_key, WaterMaxKey);
            GDEDataManager.ResetToDefault(_key, FoodKey);
            GDEDataManager.ResetToDefault(_key, FoodMaxKey);
            GDEDataManager.ResetToDefault(_key, ActiveSurvivalKey);
            Reset_ActiveSurvival();


            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // This reload assigns ActiveSurvival again, after Reset_ActiveSurvival above.
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
