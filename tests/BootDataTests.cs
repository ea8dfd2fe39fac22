using GameDataEditor;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 1's data: DataManager.InitData reads the shipped data set.
/// </summary>
public class BootDataTests
{
	[Fact]
	public void InitDataLoadsEveryEntryInOrderWithItsResources()
	{
		DataManager.Instance.InitData();
		var list = DataManager.Instance.DiaData.DialogueList;
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, list.ConvertAll(entry => entry.ID));
		GDEDialogueData second = list[1];
		Assert.Equal("Old Tomas", second.Name);
		Assert.Equal(3, second.NextID);
		Assert.Equal("Move", second.Type);
		Assert.Equal("harbor", second.BGM);
		Assert.Equal("bell", second.SE);
		Assert.Equal("101", second.ImageName);
		Assert.StartsWith("Miss Mira!", second.Content);
		// The last entry has NextID -1; advancing from it opens UIFin.
		Assert.Equal(-1, list[7].NextID);
		foreach (GDEDialogueData entry in list)
		{
			// Every entry needs a picture under Texture/. An empty BGM or SE means none, so only
			// the non-empty ones are checked.
			Assert.Equal(entry.ImageName, Resources.Load("Texture/" + entry.ImageName, typeof(Texture2D)).name);
			if (entry.BGM != string.Empty)
				Assert.NotNull(Resources.Load("BGM/" + entry.BGM, typeof(AudioClip)));
			if (entry.SE != string.Empty)
				Assert.NotNull(Resources.Load("SE/" + entry.SE, typeof(AudioClip)));
		}
	}

	[Fact]
	public void InitDataDropsValuesSavedEarlier()
	{
		DataManager.Instance.InitData();
		// Entry key "1" plus "_Content"; InitData must discard this saved value.
		GDEDataManager.SetString("1_Content", "Changed");
		DataManager.Instance.InitData();
		Assert.StartsWith("The ferry was late", DataManager.Instance.DiaData.DialogueList[0].Content);
	}
}
