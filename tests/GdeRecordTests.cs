using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Job 15: the generated records against the small data set in Data/gde_test.json.
/// </summary>
public class GdeRecordTests
{
	public GdeRecordTests()
	{
		// The store is shared by every test, hence no parallel runs; ResetAll undoes values saved
		// by earlier tests.
		Assert.True(GDEDataManager.Init("gde_test", false));
		Load<GDEEnemyData>("Goblin").ResetAll();
		Load<GDETextData>("Notes").ResetAll();
	}

	static T Load<T>(string key) where T : IGDEData, new()
	{
		T record;
		Assert.True(GDEDataManager.DataDictionary.TryGetCustom(key, out record));
		return record;
	}

	[Fact]
	public void RecordLoadsSavesAChangeAndResetsIt()
	{
		GDEEnemyData goblin = Load<GDEEnemyData>("Goblin");
		Assert.Equal(7, goblin.Attack);
		Assert.Equal(12.5f, goblin.HP);
		goblin.Attack = 9;
		// A fresh record reading only saved data proves that the setter persisted 9.
		GDEEnemyData reloaded = new GDEEnemyData();
		reloaded.LoadFromSavedData("Goblin");
		Assert.Equal(9, reloaded.Attack);
		goblin.ResetAll();
		Assert.Equal(7, goblin.Attack);
		Assert.Equal(7, Load<GDEEnemyData>("Goblin").Attack);
	}

	[Fact]
	public void SavedValueOverridesTheDataSetOnLoad()
	{
		// Saved "key_Field" values override the data set on load; fields not saved (Type) keep the
		// data set value.
		GDEDataManager.SetString("Goblin_Name", "Hobgoblin");
		GDEDataManager.SetFloat("Goblin_HP", 3f);
		GDEEnemyData goblin = Load<GDEEnemyData>("Goblin");
		Assert.Equal("Hobgoblin", goblin.Name);
		Assert.Equal(3f, goblin.HP);
		Assert.Equal("Cave", goblin.Type);
	}

	[Fact]
	public void ResetOfOneFieldLeavesTheOthers()
	{
		GDEEnemyData goblin = Load<GDEEnemyData>("Goblin");
		goblin.Attack = 1;
		goblin.Name = "Imp";
		goblin.Reset_Attack();
		Assert.Equal(7, goblin.Attack);
		Assert.Equal("Imp", goblin.Name);
		Assert.Equal("Imp", Load<GDEEnemyData>("Goblin").Name);
		Assert.Equal(7, Load<GDEEnemyData>("Goblin").Attack);
	}

	[Fact]
	public void NestedListBuildsByKeySavesAndResetsItsRecords()
	{
		GDEEnemyData goblin = Load<GDEEnemyData>("Goblin");
		Assert.Equal("Slash", Assert.Single(goblin.SkillList).Name);
		Assert.Equal(4, goblin.SkillList[0].Value_1);
		Assert.Equal(0.5f, Assert.Single(goblin.ItemList).Chance);

		goblin.SkillList[0].Name = "Bite";
		// Both entries have key Slash and share its saved fields, so both read back as Bite.
		goblin.SkillList.Add(new GDESkillData("Slash"));
		goblin.Set_SkillList();
		List<GDESkillData> saved = Load<GDEEnemyData>("Goblin").SkillList;
		Assert.Equal(2, saved.Count);
		Assert.All(saved, skill => Assert.Equal("Bite", skill.Name));

		goblin.ResetAll();
		Assert.Equal("Slash", Assert.Single(goblin.SkillList).Name);
		// ResetAll on the enemy also restores the nested skill record in the store.
		Assert.Equal("Slash", Load<GDESkillData>("Slash").Name);
	}

	[Fact]
	public void StringListAndGameObjectListLoad()
	{
		GameObject point = new GameObject("Point");
		// The prefab is registered first so that PointList resolves to this very object.
		EngineHost.RegisterPrefab("Prefabs/Point", point);
		GDETextData notes = Load<GDETextData>("Notes");
		Assert.Equal(new[] { "first", "second" }, notes.ContentList);
		notes.ContentList.Add("third");
		notes.Set_ContentList();
		Assert.Equal(3, Load<GDETextData>("Notes").ContentList.Count);

		GDEBuildingData tower = Load<GDEBuildingData>("Tower");
		Assert.Same(point, Assert.Single(tower.PointList));
		Assert.True(tower.IsLocked);
		Assert.Equal("Goblin", Assert.Single(tower.EnemyList).Name);
	}

	[Fact]
	public void MissingKeyOrDictionaryGivesTheTypesDefault()
	{
		GDEEnemyData goblin = Load<GDEEnemyData>("Goblin");
		Assert.Null(goblin.Description);
		Assert.Equal(0, goblin.Agility);
		Dictionary<string, object> slash;
		Assert.True(GDEDataManager.Get("Slash", out slash));
		int missing;
		Assert.False(slash.TryGetInt("Attack", out missing));
		List<string> none;
		// A null dictionary gives false and a null out value instead of throwing.
		Assert.False(((Dictionary<string, object>)null).TryGetStringList("ContentList", out none));
		Assert.Null(none);
		GDEEnemyData ghost;
		Assert.False(GDEDataManager.DataDictionary.TryGetCustom("Ghost", out ghost));
		Assert.Null(ghost);
	}

	[Fact]
	public void InitOfAMissingResourceFails()
	{
		Assert.False(GDEDataManager.Init("no_such_data", false));
	}
}
