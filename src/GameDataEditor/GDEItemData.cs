using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Record for one item, stored under the key given at construction or by the Load methods. Each
	/// field is saved in GDEDataManager as key, underscore, field name. For example, key "Potion"
	/// saves Chance as "Potion_Chance".
	/// </summary>
	public class GDEItemData : IGDEData
	{
		#region Data
			private int _ID;
			private int _Value_1;
			private int _Value_2;
			private float _Chance;
			private string _Name;
			private string _Description;
			private string _Type;

		#endregion

		// NOTE: Default Constructor is required.
		public GDEItemData()
		{
			// The key stays empty until LoadFromDict or LoadFromSavedData assigns one. Saved-data
			// keys are built from it as it stands.
			_key = string.Empty;
		}
		public GDEItemData(string key)
		{
			_key = key;
		}
  
		// Have to define keys and save name once
		#region Constant Keys
		private static string IDKey = "ID";
		private static string Value_1Key = "Value_1";
		private static string Value_2Key = "Value_2";
		private static string ChanceKey = "Chance";
		private static string NameKey = "Name";
		private static string DescriptionKey = "Description";
		private static string TypeKey = "Type";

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
					// Writes only when the value changes, so assigning the current value leaves
					// saved data untouched. Every setter below works the same way.
					if(_ID != value)
					{
						_ID = value; 
						GDEDataManager.SetInt(_key + "_" + IDKey, _ID);
					}
				}
			}
			/// <summary>
			/// Auto generates _Value_1 field and access to save data:
			/// by doing Value_1 = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public int Value_1
			{
				get {  return _Value_1; }
				set { 
					if(_Value_1 != value)
					{
						_Value_1 = value; 
						GDEDataManager.SetInt(_key + "_" + Value_1Key, _Value_1);
					}
				}
			}
			/// <summary>
			/// Auto generates _Value_2 field and access to save data:
			/// by doing Value_2 = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public int Value_2
			{
				get {  return _Value_2; }
				set { 
					if(_Value_2 != value)
					{
						_Value_2 = value; 
						GDEDataManager.SetInt(_key + "_" + Value_2Key, _Value_2);
					}
				}
			}
			/// <summary>
			/// Auto generates _Chance field and access to save data:
			/// by doing Chance = "value", data is saved
			/// Will lookup from data saved from editor with it's initial value as fallback.
			/// </summary>
			public float Chance
			{
				get {  return _Chance; }
				set { 
					// Exact float comparison, so any difference in the value causes a save.
					if(_Chance != value)
					{
						_Chance = value; 
						GDEDataManager.SetFloat(_key + "_" + ChanceKey, _Chance);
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
					// Strings compare by value, and null is treated as different from "", so
					// switching between them saves.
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

			// With no definition entry, the fields keep their current values, and those act as
			// fallbacks for the saved-data lookup.
			if(dict == null)
			{
				// Data was not in spreadsheet, so load from saved data
				LoadFromSavedData(dataKey);
				return;
			}

			// An out argument is always assigned, so each field below is overwritten by the helper
			// even when dict lacks its key.
			dict.TryGetInt(IDKey, out _ID);
			dict.TryGetInt(Value_1Key, out _Value_1);
			dict.TryGetInt(Value_2Key, out _Value_2);
			dict.TryGetFloat(ChanceKey, out _Chance);
			dict.TryGetString(NameKey, out _Name);
			dict.TryGetString(DescriptionKey, out _Description);
			dict.TryGetString(TypeKey, out _Type);

			// Must follow the definition reads so that saved values override definition values.
			// The definition values act only as fallbacks.
			LoadFromSavedData(dataKey);
		}
		/// <summary>
		/// Load from GDE saved data.
		/// </summary>
		/// <param name="dataKey">Data key.</param>
		public override void LoadFromSavedData (string dataKey)
		{
			// Also sets the key, so this method alone can rebind the record to a different entry.
			_key = dataKey;

			// The current value is the fallback, so a field with no saved entry keeps what
			// LoadFromDict or earlier code set.
			_ID = GDEDataManager.GetInt(_key + "_" + IDKey, _ID);
			_Value_1 = GDEDataManager.GetInt(_key + "_" + Value_1Key, _Value_1);
			_Value_2 = GDEDataManager.GetInt(_key + "_" + Value_2Key, _Value_2);
			_Chance = GDEDataManager.GetFloat(_key + "_" + ChanceKey, _Chance);
			_Name = GDEDataManager.GetString(_key + "_" + NameKey, _Name);
			_Description = GDEDataManager.GetString(_key + "_" + DescriptionKey, _Description);
			_Type = GDEDataManager.GetString(_key + "_" + TypeKey, _Type);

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
				// Clears the saved value, then re-reads the field from the definition only,
				// ignoring saved data. The other single-field Reset_ methods follow this order.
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
			public void Reset_Value_1()
			{
				GDEDataManager.ResetToDefault(_key, Value_1Key);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetInt(Value_1Key, out _Value_1);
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
			public void Reset_Value_2()
			{
				GDEDataManager.ResetToDefault(_key, Value_2Key);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetInt(Value_2Key, out _Value_2);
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
			public void Reset_Chance()
			{
				GDEDataManager.ResetToDefault(_key, ChanceKey);
				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				data.TryGetFloat(ChanceKey, out _Chance);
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
			/// Then syncs to values to 
			/// all syncable data
			/// </summary>
			public void ResetAll()
			{
				// Clears every saved field first. The LoadFromDict below then finds no saved
				// values, and the definition values remain.
				GDEDataManager.ResetToDefault(_key, IDKey);
				GDEDataManager.ResetToDefault(_key, NameKey);
				GDEDataManager.ResetToDefault(_key, DescriptionKey);
				GDEDataManager.ResetToDefault(_key, TypeKey);
				GDEDataManager.ResetToDefault(_key, Value_1Key);
				GDEDataManager.ResetToDefault(_key, Value_2Key);
				GDEDataManager.ResetToDefault(_key, ChanceKey);

				Dictionary<string, object> data;
				GDEDataManager.Get(_key, out data);
				// Reloads every field from the definition, then from the cleared saved data. If
				// data is null, the fields keep their current values.
				LoadFromDict(_key, data);
			}

		#endregion
  
	}
}
