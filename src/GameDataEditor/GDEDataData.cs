using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// Generated record holding the story's dialogue entries in order, stored under
    /// _key+"_"+field name.
    /// </summary>
    public class GDEDataData : IGDEData
    {
        public GDEDataData()
        {
            _key = string.Empty;
        }

        public GDEDataData( string key )
        {
            _key = key;
        }
    
        #region Keys
        private static string DialogueListKey = "DialogueList";
        #endregion
        
        #region Variable Declarations
        /// <summary>
        /// Public with no setter, so adding or removing entries saves nothing.
        /// </summary>
        public List<GDEDialogueData> DialogueList;
        #endregion

        #region Load Functions
        /// <summary>
        /// Loads defaults from dict, then lets saved values override them; with a null dict only
        /// saved data is read.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }
            // Load variables from dictionary
            dict.TryGetCustomList<GDEDialogueData>( DialogueListKey, out DialogueList);
            LoadFromSavedData(dataKey);
        }
    
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            // Load variables from saved data
            DialogueList = GDEDataManager.GetCustomList<GDEDialogueData>(_key+"_"+DialogueListKey, DialogueList);
        }
        #endregion
        
        #region Reset
        /*
         * Resets all variables to their default values from GDE, the nested dialogue records too
         */
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, DialogueListKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<GDEDialogueData>(DialogueListKey, out DialogueList);
            DialogueList.ForEach( x => x.ResetAll() );
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
