using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Record for one enemy, stored under a key given at construction or by the Load methods. Each
	/// field is saved in GDEDataManager under that key, an underscore and the field name. For
	/// example, key "Goblin" saves Attack as "Goblin_Attack".
	/// </summary>
	public class GDEEnemyData : IGDEData
	{
		#region Data
			private int _ID;
			private int _Attack;
			private int _Agility;
			private int _Intelligenc;
			private float _HP;
			private float _MaxHP;
			private string _Name;
			private string _Description;
			private string _Type;
			/// <summary>
			/// These lists are public and have no setter, so adding or removing entries saves
			/// nothing. Call Set_SkillList or Set_ItemList afterwards to save the list.
			/// </summary>
			public List<GDESkillData> SkillList;
			public List<GDEItemData> ItemList;

		#endregion

		// NOTE: Default Constructor is required.
		public GDEEnemyData()
		{
			// The key stays empty until LoadFromDict or LoadFromSavedData assigns one. Until then,
			// saved-data keys are built from it as it stands.
			_key = string.Empty;
		}
		public GDEEnemyData(string key)
		{
			_key = key;
		}
  
		// Have to define keys and save name once
		#region Constant Keys
		private static string IDKey = "ID";
		private static string AttackKey = "Attack";
		private static string AgilityKey = "Agility";
		private static string IntelligencKey = "Intelligenc";
		private static string HPKey = "HP";
		private static string MaxHPKey = "MaxHP";
		private static string NameKey = "Name";
		private static string DescriptionKey = "Description";
		private static string TypeKey = "Type";
		private static string SkillListKey = "SkillList";
		private static string ItemListKey = "ItemList";

		#endregion

		#region Fields
			/// <summary>
			/// Auto generates _ID field and access to save data:
			/// by doing ID = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public int ID
			{
				get {  return _ID; }
				set { 
					// Writes only when the value changes, so assigning the current value does not
					// touch saved data. The same pattern applies to every setter below.
					if(_ID != value)
					{
						_ID = value; 
						GDEDataManager.SetInt(_key + "_" + IDKey, _ID);
					}
				}
			}
			/// <summary>
			/// Auto generates _Attack field and access to save data:
			/// by doing Attack = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public int Attack
			{
				get {  return _Attack; }
				set { 
					if(_Attack != value)
					{
						_Attack = value; 
						GDEDataManager.SetInt(_key + "_" + AttackKey, _Attack);
					}
				}
			}
			/// <summary>
			/// Auto generates _Agility field and access to save data:
			/// by doing Agility = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public int Agility
			{
				get {  return _Agility; }
				set { 
					if(_Agility != value)
					{
						_Agility = value; 
						GDEDataManager.SetInt(_key + "_" + AgilityKey, _Agility);
					}
				}
			}
			/// <summary>
			/// Auto generates _Intelligenc field and access to save data:
			/// by doing Intelligenc = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public int Intelligenc
			{
				get {  return _Intelligenc; }
				set { 
					if(_Intelligenc != value)
					{
						_Intelligenc = value; 
						GDEDataManager.SetInt(_key + "_" + IntelligencKey, _Intelligenc);
					}
				}
			}
			/// <summary>
			/// Auto generates _HP field and access to save data:
			/// by doing HP = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public float HP
			{
				get {  return _HP; }
				set { 
					// Float fields use exact != comparison, so any change in the value, however
					// small, triggers a save.
					if(_HP != value)
					{
						_HP = value; 
						GDEDataManager.SetFloat(_key + "_" + HPKey, _HP);
					}
				}
			}
			/// <summary>
			/// Auto generates _MaxHP field and access to save data:
			/// by doing MaxHP = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public float MaxHP
			{
				get {  return _MaxHP; }
				set { 
					if(_MaxHP != value)
					{
						_MaxHP = value; 
						GDEDataManager.SetFloat(_key + "_" + MaxHPKey, _MaxHP);
					}
				}
			}
			/// <summary>
			/// Auto generates _Name field and access to save data:
			/// by doing Name = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public string Name
			{
				get {  return _Name; }
				set { 
					// Strings compare by value, and null counts as different from "", so switching
					// between them saves.
					if(_Name != value)
					{
						_Name = value; 
						GDEDataManager.SetString(_key + "_" + NameKey, _Name);
					}
				}
			}
			/// <summary>
			/// Auto generates _Description field and access to save data:
			/// by doing Description = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public string Description
			{
				get {  return _Description; }
				set { 
					if(_Description != value)
					{
						_Description = value; 
						GDEDataManager.SetString(_key + "_" + DescriptionKey, _Description);
					}
				}
			}
			/// <summary>
			/// Auto generates _Type field and access to save data:
			/// by doing Type = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public string Type
			{
				get {  return _Type; }
				set { 
					if(_Type != value)
					{
						_Type = value; 
						GDEDataManager.SetString(_key + "_" + TypeKey, _Type);
					}
				}
			}

		#endregion

		#region Setters
			// Setters for lists
			/// <summary>
			/// Must call this to force save of SkillList data
			/// Recommended to do this when you are done adding 
			/// or removing items from the list.
			/// </summary>
			public void Set_SkillList()
			{
				// Saves the list as a whole under key_SkillList. Changes to single elements made
				// after this call are not included until it is called again.
				GDEDataManager.SetCustomList<GDESkillData>(_key + "_" + SkillListKey, SkillList);
			}
			/// <summary>
			/// Must call this to force save of ItemList data
			/// Recommended to do this when you are done adding 
			/// or removing items from the list.
			/// </summary>
			public void Set_ItemList()
			{
				GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + ItemListKey, ItemList);
			}

		#endregion

		#region Set Values
		/// <summary>
		/// Sync the data from the given Dictionary
		/// </summary>
		/// <param name="dataKey">Data key.</param>
		/// <param name="dict">Dict.</param>
		public override void LoadFromDict (string dataKey, Dictionary<string, object> dict)
		{
			// Init the interface for updateing from the editor
			_key = dataKey;

			// With no definition entry, the fields keep their current values, and those serve as
			// fallbacks for the saved-data lookup.
			if(dict == null)
			{
				// Data was not in spreadsheet, so load from saved data
				LoadFromSavedData(dataKey);
				return;
			}

			// An out argument is always assigned, so every field below is overwritten by the
			// helper even when its key is missing from dict.
			dict.TryGetInt(IDKey, out _ID);
			dict.TryGetInt(AttackKey, out _Attack);
			dict.TryGetInt(AgilityKey, out _Agility);
			dict.TryGetInt(IntelligencKey, out _Intelligenc);
			dict.TryGetFloat(HPKey, out _HP);
			dict.TryGetFloat(MaxHPKey, out _MaxHP);
			dict.TryGetString(NameKey, out _Name);
			dict.TryGetString(DescriptionKey, out _Description);
			dict.TryGetString(TypeKey, out _Type);
			dict.TryGetCustomList<GDESkillData>(SkillListKey, out SkillList);
			dict.TryGetCustomList<GDEItemData>(ItemListKey, out ItemList);

			// Must run after the definition reads. It overlays saved values, with the definition
			// values as fallback, so saved values win. Swapping the order would let the definition
			// overwrite saved progress.
			LoadFromSavedData(dataKey);
		}
		/// <summary>
		/// Load from GDE saved data.
		/// </summary>
		/// <param name="dataKey">Data key.</param>
		public override void LoadFromSavedData (string dataKey)
		{
			// Resets the key as well, so this method can rebind the record to another entry by
			// itself.
			_key = dataKey;

			// The current field value is the fallback, so a field with no saved entry keeps
			// whatever LoadFromDict or earlier code put there.
			_ID = GDEDataManager.GetInt(_key + "_" + IDKey, _ID);
			_Attack = GDEDataManager.GetInt(_key + "_" + AttackKey, _Attack);
			_Agility = GDEDataManager.GetInt(_key + "_" + AgilityKey, _Agility);
			_Intelligenc = GDEDataManager.GetInt(_key + "_" + IntelligencKey, _Intelligenc);
			_HP = GDEDataManager.GetFloat(_key + "_" + HPKey, _HP);
			_MaxHP = GDEDataManager.GetFloat(_key + "_" + MaxHPKey, _MaxHP);
			_Name = GDEDataManager.GetString(_key + "_" + NameKey, _Name);
			_Description = GDEDataManager.GetString(_key + "_" + DescriptionKey, _Description);
			_Type = GDEDataManager.GetString(_key + "_" + TypeKey, _Type);
			SkillList = GDEDataManager.GetCustomList<GDESkillData>(_key + "_" + SkillListKey , SkillList);
			ItemList = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + ItemListKey , ItemList);

		}

		#endregion

		#region Reset Per Key Value
			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_ID()
			{
				// Clears the saved value first, then re-reads the field from the definition only.
				// Saved data is not consulted here. Each single-field Reset_ below follows this
				// order.
				GDEDataManager.ResetToDefault(_key, IDKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetInt(IDKey, out _ID);
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_Attack()
			{
				GDEDataManager.ResetToDefault(_key, AttackKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetInt(AttackKey, out _Attack);
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_Agility()
			{
				GDEDataManager.ResetToDefault(_key, AgilityKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetInt(AgilityKey, out _Agility);
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_Intelligenc()
			{
				GDEDataManager.ResetToDefault(_key, IntelligencKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetInt(IntelligencKey, out _Intelligenc);
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_HP()
			{
				GDEDataManager.ResetToDefault(_key, HPKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetFloat(HPKey, out _HP);
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_MaxHP()
			{
				GDEDataManager.ResetToDefault(_key, MaxHPKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetFloat(MaxHPKey, out _MaxHP);
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_Name()
			{
				GDEDataManager.ResetToDefault(_key, NameKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetString(NameKey, out _Name);
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_Description()
			{
				GDEDataManager.ResetToDefault(_key, DescriptionKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetString(DescriptionKey, out _Description);
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_Type()
			{
				GDEDataManager.ResetToDefault(_key, TypeKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetString(TypeKey, out _Type);
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_SkillList()
			{
				GDEDataManager.ResetToDefault(_key, SkillListKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				// Takes the definition list first, then any saved list under key_SkillList with
				// the definition as fallback, matching the load order.
				data.TryGetCustomList<GDESkillData>(SkillListKey, out SkillList);

				SkillList = GDEDataManager.GetCustomList<GDESkillData>(_key + "_" + SkillListKey , SkillList);
				// Resets every nested skill record to its own defaults as well. The list must be
				// non-null at this point, since ForEach is called on it directly.
				SkillList.ForEach( x => x.ResetAll() );
			}

			/// <summary>
			/// Resets to definition value.
			/// Then syncs local data to reloaded definition 
			/// and also syncs this data to any entry in GDM,
			/// so data should be availabe after this call via 
			/// the same data accessor or in GDM as it would 
			/// after a call to Sync_ to update data from a
			/// file (web, resource, etc.) from XLSX source file
			/// </summary>
			public void Reset_ItemList()
			{
				GDEDataManager.ResetToDefault(_key, ItemListKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetCustomList<GDEItemData>(ItemListKey, out ItemList);

				ItemList = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + ItemListKey , ItemList);
				// Resets every nested item record to its own defaults. ItemList must be non-null
				// at this point, since ForEach is called on it directly.
				ItemList.ForEach( x => x.ResetAll() );
			}
			/// <summary>
			/// Resets to definition value.
			/// Then syncs to values to 
			/// all syncable data
			/// </summary>
			public void ResetAll()
			{
				// Clears the saved value of every field, including both lists, before anything is
				// reloaded. Once cleared, the saved-data pass inside LoadFromDict finds nothing
				// and the definition values stand.
				GDEDataManager.ResetToDefault(_key, IDKey);
				GDEDataManager.ResetToDefault(_key, NameKey);
				GDEDataManager.ResetToDefault(_key, DescriptionKey);
				GDEDataManager.ResetToDefault(_key, HPKey);
				GDEDataManager.ResetToDefault(_key, MaxHPKey);
				GDEDataManager.ResetToDefault(_key, TypeKey);
				GDEDataManager.ResetToDefault(_key, AttackKey);
				GDEDataManager.ResetToDefault(_key, AgilityKey);
				GDEDataManager.ResetToDefault(_key, IntelligencKey);
				GDEDataManager.ResetToDefault(_key, SkillListKey);
				GDEDataManager.ResetToDefault(_key, ItemListKey);

				// Runs after the clears, so nested skill and item records are reset too. It clears
				// the list keys again, which has no further effect.
				Reset_SkillList();
				Reset_ItemList();

				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				// Reloads all fields from the definition, then from the now-cleared saved data. If
				// data is null, the fields keep their current values instead.
				LoadFromDict(_key, data);
			}

		#endregion
  
	}
}
