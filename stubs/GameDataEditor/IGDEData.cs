// Replacement for the Game Data Editor runtime's IGDEData: the base of the generated records.
using System.Collections.Generic;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        /// <summary>
        /// The record's key; each field is saved under _key+"_"+field name.
        /// </summary>
        protected string _key;

        internal string Key
        {
            get { return _key; }
        }

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

        public abstract void LoadFromSavedData(string dataKey);
    }
}
