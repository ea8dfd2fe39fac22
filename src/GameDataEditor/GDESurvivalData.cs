/*
 * Holds one survival record: ten int fields, four float fields, a name and five lists of other GDE
 * records, each kept in step with GDEDataManager under a storage key made of the record key, an
 * underscore and the field name. LoadFromDict sets the record key, copies each field from the
 * given dictionary and then hands over to LoadFromSavedData, which reads every field again through
 * GDEDataManager, passing each field's current value as the second argument. Scalar property
 * setters write to GDEDataManager as soon as a value changes, but the public list fields are
 * written only when a Set_ method is called. The Reset_ methods and ResetAll ask GDEDataManager to
 * restore defaults and then reload fields from the dictionary it returns for the record key.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDESurvivalData : IGDEData
    {
        /// <summary>
        /// Starts with an empty record key. LoadFromDict or LoadFromSavedData replace it, and every
        /// storage key in this class is built from it, so load before using setters, Set_ methods
        /// or Reset_ methods.
        /// </summary>
        public GDESurvivalData()
        {
            _key = string.Empty;
        }

        /// <summary>
        /// Stores the record key without loading anything, so the fields keep their type defaults
        /// (0, 0f, null, null lists) until a load method runs.
        /// </summary>
        public GDESurvivalData( string key )
        {
            _key = key;
        }
    
        #region Keys
        /// <summary>
        /// Field names serve two uses: bare, as dictionary keys in LoadFromDict and the Reset_
        /// methods, and as suffixes of storage keys. For a record key of Hero, Luck is stored under
        /// Hero_Luck. Changing a string here changes which saved entry is read and written.
        /// </summary>
        private static string IDKey = "ID";
        private static string LuckKey = "Luck";
        private static string PerceptionKey = "Perception";
        private static string StrengthKey = "Strength";
        private static string EnduranceKey = "Endurance";
        private static string CharismaKey = "Charisma";
        private static string IntelligencKey = "Intelligenc";
        private static string AgilityKey = "Agility";
        private static string FoodKey = "Food";
        private static string WaterKey = "Water";
        private static string MaxHPKey = "MaxHP";
        private static string HPKey = "HP";
        private static string APKey = "AP";
        private static string MaxAPKey = "MaxAP";
        private static string NameKey = "Name";
        private static string BuffListKey = "BuffList";
        private static string DebuffListKey = "DebuffList";
        private static string CharacteristListKey = "CharacteristList";
        private static string ItemListKey = "ItemList";
        private static string SkillListKey = "SkillList";
        #endregion
        
        #region Variable Declarations
        /// <summary>
        /// Backing fields for the properties below. Load and reset methods assign them directly,
        /// through out arguments or return values, which bypasses the setters, so loading writes
        /// nothing back to GDEDataManager.
        /// </summary>
        private int _ID;
        private int _Luck;
        private int _Perception;
        private int _Strength;
        private int _Endurance;
        private int _Charisma;
        private int _Intelligenc;
        private int _Agility;
        private int _Food;
        private int _Water;
        private float _MaxHP;
        private float _HP;
        private float _AP;
        private float _MaxAP;
        private string _Name;
        /// <summary>
        /// The list fields are plain public fields with no setter logic, so reading or mutating
        /// them makes no GDEDataManager call. Load and reset methods replace the whole list
        /// reference rather than editing the existing list.
        /// </summary>
        public List<GDEBuffData> BuffList;
        public List<GDEDebuffData> DebuffList;
        public List<GDECharacteristicData> CharacteristList;
        public List<GDEItemData> ItemList;
        public List<GDESkillData> SkillList;
        #endregion
        
        #region Variable Properties
        public int ID
        {
            get { return _ID; }
            set
            {
                // The value is written only when it differs, so assigning the current ID again
                // makes no GDEDataManager call. Every scalar property in this class follows this
                // pattern.
                if (_ID != value)
                {
                    _ID = value;
                    // The storage key is the record key, an underscore and IDKey, for example
                    // Hero_ID. This matches the key LoadFromSavedData reads, so a value set here
                    // is what the next load returns from saved data.
                    GDEDataManager.SetInt( _key+"_"+IDKey, _ID );
                }
            }
        }
        public int Luck
        {
            get { return _Luck; }
            set
            {
                if (_Luck != value)
                {
                    _Luck = value;
                    GDEDataManager.SetInt( _key+"_"+LuckKey, _Luck );
                }
            }
        }
        public int Perception
        {
            get { return _Perception; }
            set
            {
                if (_Perception != value)
                {
                    _Perception = value;
                    GDEDataManager.SetInt( _key+"_"+PerceptionKey, _Perception );
                }
            }
        }
        public int Strength
        {
            get { return _Strength; }
            set
            {
                if (_Strength != value)
                {
                    _Strength = value;
                    GDEDataManager.SetInt( _key+"_"+StrengthKey, _Strength );
                }
            }
        }
        public int Endurance
        {
            get { return _Endurance; }
            set
            {
                if (_Endurance != value)
                {
                    _Endurance = value;
                    GDEDataManager.SetInt( _key+"_"+EnduranceKey, _Endurance );
                }
            }
        }
        public int Charisma
        {
            get { return _Charisma; }
            set
            {
                if (_Charisma != value)
                {
                    _Charisma = value;
                    GDEDataManager.SetInt( _key+"_"+CharismaKey, _Charisma );
                }
            }
        }
        public int Intelligenc
        {
            get { return _Intelligenc; }
            set
            {
                if (_Intelligenc != value)
                {
                    _Intelligenc = value;
                    GDEDataManager.SetInt( _key+"_"+IntelligencKey, _Intelligenc );
                }
            }
        }
        public int Agility
        {
            get { return _Agility; }
            set
            {
                if (_Agility != value)
                {
                    _Agility = value;
                    GDEDataManager.SetInt( _key+"_"+AgilityKey, _Agility );
                }
            }
        }
        public int Food
        {
            get { return _Food; }
            set
            {
                if (_Food != value)
                {
                    _Food = value;
                    GDEDataManager.SetInt( _key+"_"+FoodKey, _Food );
                }
            }
        }
        public int Water
        {
            get { return _Water; }
            set
            {
                if (_Water != value)
                {
                    _Water = value;
                    GDEDataManager.SetInt( _key+"_"+WaterKey, _Water );
                }
            }
        }
        public float MaxHP
        {
            get { return _MaxHP; }
            set
            {
                // Float comparison is exact, so 10f and 10.00001f count as different and trigger a
                // write. NaN never equals itself, so assigning NaN writes on every assignment.
                if (_MaxHP != value)
                {
                    _MaxHP = value;
                    GDEDataManager.SetFloat( _key+"_"+MaxHPKey, _MaxHP );
                }
            }
        }
        public float HP
        {
            get { return _HP; }
            set
            {
                if (_HP != value)
                {
                    _HP = value;
                    GDEDataManager.SetFloat( _key+"_"+HPKey, _HP );
                }
            }
        }
        public float AP
        {
            get { return _AP; }
            set
            {
                if (_AP != value)
                {
                    _AP = value;
                    GDEDataManager.SetFloat( _key+"_"+APKey, _AP );
                }
            }
        }
        public float MaxAP
        {
            get { return _MaxAP; }
            set
            {
                if (_MaxAP != value)
                {
                    _MaxAP = value;
                    GDEDataManager.SetFloat( _key+"_"+MaxAPKey, _MaxAP );
                }
            }
        }
        public string Name
        {
            get { return _Name; }
            set
            {
                // String != compares contents, so an equal string built elsewhere makes no write.
                // Null and an empty string count as different.
                if (_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString( _key+"_"+NameKey, _Name );
                }
            }
        }
        #endregion

        #region Custom List Functions
        /*
         * Saves the data in the BuffList to file
         */
        public void Set_BuffList()
        {
            // No setter covers the lists, so after adding, removing or replacing entries through
            // BuffList this call is what passes the list to GDEDataManager. The other four Set_
            // methods work the same way for their own lists and keys.
            GDEDataManager.SetCustomList<GDEBuffData>(_key+"_"+BuffListKey, BuffList);
        }
        /*
         * Saves the data in the DebuffList to file
         */
        public void Set_DebuffList()
        {
            GDEDataManager.SetCustomList<GDEDebuffData>(_key+"_"+DebuffListKey, DebuffList);
        }
        /*
         * Saves the data in the CharacteristList to file
         */
        public void Set_CharacteristList()
        {
            GDEDataManager.SetCustomList<GDECharacteristicData>(_key+"_"+CharacteristListKey, CharacteristList);
        }
        /*
         * Saves the data in the ItemList to file
         */
        public void Set_ItemList()
        {
            GDEDataManager.SetCustomList<GDEItemData>(_key+"_"+ItemListKey, ItemList);
        }
        /*
         * Saves the data in the SkillList to file
         */
        public void Set_SkillList()
        {
            GDEDataManager.SetCustomList<GDESkillData>(_key+"_"+SkillListKey, SkillList);
        }
        #endregion

        #region Load Functions
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            // The record key is set before the null check so that both the fallback and the final
            // LoadFromSavedData call build storage keys from dataKey.
            _key = dataKey;
            // With no dictionary the dictionary step is skipped, and each field is read through
            // LoadFromSavedData starting from whatever value it already holds.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }
            // Load variables from dictionary
            dict.TryGetInt( IDKey, out _ID);
            // Each field is passed as an out argument, so the callee must assign it, and the
            // field's earlier value is replaced whether or not the key is present. Lookups here
            // use the bare field names, unlike the prefixed storage keys.
            dict.TryGetInt( LuckKey, out _Luck);
            dict.TryGetInt( PerceptionKey, out _Perception);
            dict.TryGetInt( StrengthKey, out _Strength);
            dict.TryGetInt( EnduranceKey, out _Endurance);
            dict.TryGetInt( CharismaKey, out _Charisma);
            dict.TryGetInt( IntelligencKey, out _Intelligenc);
            dict.TryGetInt( AgilityKey, out _Agility);
            dict.TryGetInt( FoodKey, out _Food);
            dict.TryGetInt( WaterKey, out _Water);
            dict.TryGetFloat( MaxHPKey, out _MaxHP);
            dict.TryGetFloat( HPKey, out _HP);
            dict.TryGetFloat( APKey, out _AP);
            dict.TryGetFloat( MaxAPKey, out _MaxAP);
            dict.TryGetString( NameKey, out _Name);
            // The list fields take whatever reference the callee assigns, so any list held before
            // this point is dropped from this object.
            dict.TryGetCustomList<GDEBuffData>( BuffListKey, out BuffList);
            dict.TryGetCustomList<GDEDebuffData>( DebuffListKey, out DebuffList);
            dict.TryGetCustomList<GDECharacteristicData>( CharacteristListKey, out CharacteristList);
            dict.TryGetCustomList<GDEItemData>( ItemListKey, out ItemList);
            dict.TryGetCustomList<GDESkillData>( SkillListKey, out SkillList);
            // Saved data is read last, after every field holds its dictionary value, so each Get
            // call in LoadFromSavedData receives that dictionary value as its second argument.
            LoadFromSavedData(dataKey);
        }
    
        public override void LoadFromSavedData( string dataKey )
        {
            // The key is set again here because this method is public and may be called directly,
            // not only through LoadFromDict.
            _key = dataKey;
            // Load variables from saved data
            _ID = GDEDataManager.GetInt(_key+"_"+IDKey, _ID);
            // Each Get receives the storage key and the field's current value, and the field takes
            // whatever it returns. On a fresh instance those current values are the type defaults.
            _Luck = GDEDataManager.GetInt(_key+"_"+LuckKey, _Luck);
            _Perception = GDEDataManager.GetInt(_key+"_"+PerceptionKey, _Perception);
            _Strength = GDEDataManager.GetInt(_key+"_"+StrengthKey, _Strength);
            _Endurance = GDEDataManager.GetInt(_key+"_"+EnduranceKey, _Endurance);
            _Charisma = GDEDataManager.GetInt(_key+"_"+CharismaKey, _Charisma);
            _Intelligenc = GDEDataManager.GetInt(_key+"_"+IntelligencKey, _Intelligenc);
            _Agility = GDEDataManager.GetInt(_key+"_"+AgilityKey, _Agility);
            _Food = GDEDataManager.GetInt(_key+"_"+FoodKey, _Food);
            _Water = GDEDataManager.GetInt(_key+"_"+WaterKey, _Water);
            _MaxHP = GDEDataManager.GetFloat(_key+"_"+MaxHPKey, _MaxHP);
            _HP = GDEDataManager.GetFloat(_key+"_"+HPKey, _HP);
            _AP = GDEDataManager.GetFloat(_key+"_"+APKey, _AP);
            _MaxAP = GDEDataManager.GetFloat(_key+"_"+MaxAPKey, _MaxAP);
            _Name = GDEDataManager.GetString(_key+"_"+NameKey, _Name);
            // Lists follow the same pattern: the current list reference goes in, and the returned
            // reference replaces the field.
            BuffList = GDEDataManager.GetCustomList<GDEBuffData>(_key+"_"+BuffListKey, BuffList);
            DebuffList = GDEDataManager.GetCustomList<GDEDebuffData>(_key+"_"+DebuffListKey, DebuffList);
            CharacteristList = GDEDataManager.GetCustomList<GDECharacteristicData>(_key+"_"+CharacteristListKey, CharacteristList);
            ItemList = GDEDataManager.GetCustomList<GDEItemData>(_key+"_"+ItemListKey, ItemList);
            SkillList = GDEDataManager.GetCustomList<GDESkillData>(_key+"_"+SkillListKey, SkillList);
        }
        #endregion

        #region Individual Reset Functions

        public void Reset_ID()
        {
            // Restores the default for this one key in GDEDataManager, fetches the dictionary for
            // the record key and copies ID from it into the backing field. Because the setter is
            // bypassed, no SetInt follows. The other scalar resets below work the same way with
            // their own key and type.
            GDEDataManager.ResetToDefault(_key, IDKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(IDKey, out _ID);
        }
        public void Reset_Luck()
        {
            GDEDataManager.ResetToDefault(_key, LuckKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(LuckKey, out _Luck);
        }
        public void Reset_Perception()
        {
            GDEDataManager.ResetToDefault(_key, PerceptionKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(PerceptionKey, out _Perception);
        }
        public void Reset_Strength()
        {
            GDEDataManager.ResetToDefault(_key, StrengthKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(StrengthKey, out _Strength);
        }
        public void Reset_Endurance()
        {
            GDEDataManager.ResetToDefault(_key, EnduranceKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(EnduranceKey, out _Endurance);
        }
        public void Reset_Charisma()
        {
            GDEDataManager.ResetToDefault(_key, CharismaKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(CharismaKey, out _Charisma);
        }
        public void Reset_Intelligenc()
        {
            GDEDataManager.ResetToDefault(_key, IntelligencKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(IntelligencKey, out _Intelligenc);
        }
        public void Reset_Agility()
        {
            GDEDataManager.ResetToDefault(_key, AgilityKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(AgilityKey, out _Agility);
        }
        public void Reset_Food()
        {
            GDEDataManager.ResetToDefault(_key, FoodKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(FoodKey, out _Food);
        }
        public void Reset_Water()
        {
            GDEDataManager.ResetToDefault(_key, WaterKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(WaterKey, out _Water);
        }
        public void Reset_MaxHP()
        {
            GDEDataManager.ResetToDefault(_key, MaxHPKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The float resets differ from the int ones only in using TryGetFloat. Saved data is
            // not read here, unlike in LoadFromSavedData.
            dict.TryGetFloat(MaxHPKey, out _MaxHP);
        }
        public void Reset_HP()
        {
            GDEDataManager.ResetToDefault(_key, HPKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(HPKey, out _HP);
        }
        public void Reset_AP()
        {
            GDEDataManager.ResetToDefault(_key, APKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(APKey, out _AP);
        }
        public void Reset_MaxAP()
        {
            GDEDataManager.ResetToDefault(_key, MaxAPKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(MaxAPKey, out _MaxAP);
        }
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The name is taken from the dictionary entry under the bare NameKey.
            dict.TryGetString(NameKey, out _Name);
        }
        public void Reset_BuffList()
        {
            // List resets go further than scalar resets: after the dictionary read, the list is
            // also read from saved data, as in a full load, and then ResetAll is called on every
            // element.
            GDEDataManager.ResetToDefault(_key, BuffListKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<GDEBuffData>(BuffListKey, out BuffList);
            BuffList = GDEDataManager.GetCustomList<GDEBuffData>(_key+"_"+BuffListKey, BuffList);
            // Calls each element's own ResetAll in list order. An empty list makes this a no-op.
            BuffList.ForEach(x=>x.ResetAll());
        }
        public void Reset_DebuffList()
        {
            GDEDataManager.ResetToDefault(_key, DebuffListKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // As with the buff list, the reference from the dictionary is passed to GetCustomList,
            // and the reference it returns replaces the field.
            dict.TryGetCustomList<GDEDebuffData>(DebuffListKey, out DebuffList);
            DebuffList = GDEDataManager.GetCustomList<GDEDebuffData>(_key+"_"+DebuffListKey, DebuffList);
            DebuffList.ForEach(x=>x.ResetAll());
        }
        public void Reset_CharacteristList()
        {
            GDEDataManager.ResetToDefault(_key, CharacteristListKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<GDECharacteristicData>(CharacteristListKey, out CharacteristList);
            CharacteristList = GDEDataManager.GetCustomList<GDECharacteristicData>(_key+"_"+CharacteristListKey, CharacteristList);
            CharacteristList.ForEach(x=>x.ResetAll());
        }
        public void Reset_ItemList()
        {
            GDEDataManager.ResetToDefault(_key, ItemListKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<GDEItemData>(ItemListKey, out ItemList);
            ItemList = GDEDataManager.GetCustomList<GDEItemData>(_key+"_"+ItemListKey, ItemList);
            // Each item element's ResetAll runs after the list is reloaded, so it runs on the
            // elements of the freshly loaded list, not the ones held before.
            ItemList.ForEach(x=>x.ResetAll());
        }
        public void Reset_SkillList()
        {
            GDEDataManager.ResetToDefault(_key, SkillListKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<GDESkillData>(SkillListKey, out SkillList);
            SkillList = GDEDataManager.GetCustomList<GDESkillData>(_key+"_"+SkillListKey, SkillList);
            SkillList.ForEach(x=>x.ResetAll());
        }
        #endregion
        
        #region Reset
        /*
         * Resets all variables to their default values from GDE
         */
        public void ResetAll()
        {
            // Restores defaults for all twenty field keys first. The five list resets that follow
            // repeat this for their own keys and then reset every element.
            GDEDataManager.ResetToDefault( _key, IDKey );
            GDEDataManager.ResetToDefault( _key, NameKey );
            GDEDataManager.ResetToDefault( _key, MaxHPKey );
            GDEDataManager.ResetToDefault( _key, BuffListKey );
            GDEDataManager.ResetToDefault( _key, HPKey );
            GDEDataManager.ResetToDefault( _key, APKey );
            GDEDataManager.ResetToDefault( _key, MaxAPKey );
            GDEDataManager.ResetToDefault( _key, DebuffListKey );
            GDEDataManager.ResetToDefault( _key, CharacteristListKey );
            GDEDataManager.ResetToDefault( _key, LuckKey );
            GDEDataManager.ResetToDefault( _key, PerceptionKey );
            GDEDataManager.ResetToDefault( _key, StrengthKey );
            GDEDataManager.ResetToDefault( _key, EnduranceKey );
            GDEDataManager.ResetToDefault( _key, CharismaKey );
            GDEDataManager.ResetToDefault( _key, IntelligencKey );
            GDEDataManager.ResetToDefault( _key, AgilityKey );
            GDEDataManager.ResetToDefault( _key, ItemListKey );
            GDEDataManager.ResetToDefault( _key, SkillListKey );
            GDEDataManager.ResetToDefault( _key, FoodKey );
            GDEDataManager.ResetToDefault( _key, WaterKey );
            // The list resets come before the final load, so their elements are reset first.
            // LoadFromDict then replaces the list references again from the dictionary and saved
            // data.
            Reset_BuffList();
            Reset_DebuffList();
            Reset_CharacteristList();
            Reset_ItemList();
            Reset_SkillList();
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Reloads every field through the normal load path. If Get yields a null dictionary,
            // LoadFromDict falls back to LoadFromSavedData alone.
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
