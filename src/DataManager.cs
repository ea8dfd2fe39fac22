/*
 * Keeps one lazily created shared DataManager. InitData loads the Game Data Editor data from
 * Resources, fetches the "Data" entry into DiaData and resets it.
 */
using UnityEngine;
using GameDataEditor;

public class DataManager {
	private static DataManager sInstance = null;

	public static DataManager Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new DataManager ();
			}
			return sInstance;
		}
		set
		{
			sInstance = value;
		}
	}
	public GDEDataData DiaData;

	public void InitData()
	{
		// A failed init only logs an error, and the lookup and ResetAll below still run.
		if (!GDEDataManager.Init("gde_data_enc", true)) // Unity Resources Path
		{
			Debug.LogError("Error initializing!");
		}

		GDEDataManager.DataDictionary.TryGetCustom("Data", out DiaData);
		DiaData.ResetAll();
	}
}
