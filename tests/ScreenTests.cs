/*
 * Covers the game's screens from boot onward: the title and its button pages, credits, chapter
 * select, screen settings, the manual, the end screen and the return to the title. Each test sends
 * commands to scene paths with Run and then checks which objects exist or are active.
 * EngineHost.QuitRequested records quit requests.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1, 2 and 7 to 11: boot, the title, the popups, the end screen and the way back to the
/// title.
/// </summary>
public class ScreenTests : GameSession
{
	const string Title = "UIRoot/UI/UITitle";
	const string Image = "UIRoot/UI/UIImage";

	/// <summary>
	/// False both when the object is missing and when it or any parent is inactive.
	/// </summary>
	static bool Shows(string path)
	{
		GameObject obj = Find(path);
		return obj != null && obj.activeInHierarchy;
	}

	[Fact]
	public void BootLoadsTheDataAndOpensTheTitleScene()
	{
		// The Boot object is gone once boot hands over to the title scene.
		Assert.Null(Find("Boot"));
		Assert.True(Shows(Title + "/ClickScreen"));
		// Boot loads eight dialogue entries.
		Assert.Equal(8, DataManager.Instance.DiaData.DialogueList.Count);
	}

	[Fact]
	public void TitleShowsItsButtonPagesCreditsAndQuits()
	{
		Run(Title + " ClickScreen");
		Assert.False(Shows(Title + "/ClickScreen"));
		Assert.True(Shows(Title + "/Btns_1"));
		Run(Title + " Btns122");
		Assert.False(Shows(Title + "/Btns_1"));
		Assert.True(Shows(Title + "/Btns_2"));
		Run(Title + " Btns221");
		Assert.True(Shows(Title + "/Btns_1"));
		Assert.False(Shows(Title + "/Btns_2"));
		Run(Title + " UICreditON");
		Assert.True(Shows(Title + "/UICredit"));
		Run(Title + " UICreditOFF");
		Assert.False(Shows(Title + "/UICredit"));
		Assert.False(EngineHost.QuitRequested);
		Run(Title + " QuitGame");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void ChapterSelectOpensTheDialogueAtItsEntry()
	{
		Run(Title + " UISceneON");
		// Choosing chapter 5 prints its dialogue ID and closes the select screen.
		Assert.Contains("DIA ID : 5", Run("UIRoot/UI/UIScene ClickBtn_5"));
		Assert.Null(Find("UIRoot/UI/UIScene"));
		Assert.Equal("The note", Get<UILabel>(Image + "/UI/DiaBox/NameLabel").text);
		Run(Image + " UISceneON");
		Assert.Contains("DIA ID : 2", Run("UIRoot/UI/UIScene ClickBtn_2"));
		Assert.Equal("Old Tomas", Get<UILabel>(Image + "/UI/DiaBox/NameLabel").text);
	}

	[Fact]
	public void ScreenSettingsChangeTheResolutionAtTheEndOfTheFrame()
	{
		Run(Title + " UIScreenON");
		// The output begins with the height from before the click, 720, because the resolution
		// only changes at the end of the frame. The next click reports 576, the height that this
		// click set.
		Assert.StartsWith("720", Run("UIRoot/UI/UIScreen Click1024576"));
		Assert.Equal(1024, Screen.width);
		Assert.Equal(576, Screen.height);
		Assert.False(Screen.fullScreen);
		Assert.StartsWith("576", Run("UIRoot/UI/UIScreen Click1280720"));
		Assert.Equal(1280, Screen.width);
		Assert.Equal(720, Screen.height);
	}

	[Fact]
	public void ManualOpensOverTheScreenAndCloses()
	{
		Run(Title + " UIManualON");
		Assert.True(Shows("UIRoot/UI/UIManual"));
		Assert.True(Shows(Title));
		Run("UIRoot/UI/UIManual DestroyUI");
		Assert.Null(Find("UIRoot/UI/UIManual"));
		Assert.True(Shows(Title));
	}

	[Fact]
	public void EndScreenGoesBackToTheTitleOrQuits()
	{
		Run(Title + " UISceneON");
		// Two taps through chapter 8's dialogue reach the end screen.
		Run("UIRoot/UI/UIScene ClickBtn_8");
		Run(Image + " TapBox");
		Run(Image + " TapBox");
		Assert.True(Shows("UIRoot/UI/UIFin"));
		Assert.Contains("Load UI : UITitle", Run("UIRoot/UI/UIFin ClickBack"));
		Assert.Null(Find("UIRoot/UI/UIFin"));
		// The title is back in its first state, waiting for ClickScreen.
		Assert.True(Shows(Title + "/ClickScreen"));
		Run(Title + " UISceneON");
		Run("UIRoot/UI/UIScene ClickBtn_8");
		Run(Image + " TapBox");
		Run(Image + " TapBox");
		Run("UIRoot/UI/UIFin ClickExit");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void BackToTitleSlidesFromTheDialogue()
	{
		// Opens the dialogue screen straight from the title.
		Run(Title + " TapStartBtn");
		Assert.Contains("Load UI : UITitle", Run(Image + " BackToTitle"));
		Assert.Null(Find(Image));
		Assert.True(Shows(Title + "/ClickScreen"));
		// The return uses the same slide as a "Move" change, so the cover ends at x = -2400.
		Assert.Equal(-2400, Find("UIRoot/FrontPanel/moveBlack").transform.localPosition.x);
	}
}
