/*
 * Drives UIManager screen changes, button image states and the language list through the inherited
 * Find, Get and Run helpers, and checks the scene tree afterwards. Run takes a path plus a command
 * or a bare "wait", and returns output text that some tests search. Tests that reach the start
 * button first run the title's ClickScreen command.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 12 to 14: UIManager's screen changes, the button images and the language list.
/// </summary>
public class InterfaceTests : GameSession
{
	const string Title = "UIRoot/UI/UITitle";
	const string Button = Title + "/Btns_1/StartBtn";

	static UIManager Manager
	{
		get { return UIManager.Instance; }
	}

	/// <summary>
	/// Counts direct children of UIRoot/UI, so each open screen or popup adds one.
	/// </summary>
	static int ScreensUnderUI
	{
		get { return Find("UIRoot/UI").transform.childCount; }
	}

	/// <summary>
	/// Joins the names of the active Normal, Press and Disable images in that fixed order, so a
	/// result equal to a single name proves exactly one image shows. For example, two active images
	/// give "NormalPress", and no active image gives an empty string.
	/// </summary>
	static string ShownImage()
	{
		string shown = string.Empty;
		foreach (string image in new[] { "Normal", "Press", "Disable" })
		{
			if (Find(Button + "/" + image).activeSelf)
				shown += image;
		}
		return shown;
	}

	[Fact]
	public void ScreenChangesSlideOrFadeAndPopupsLoadOver()
	{
		Manager.ChangeUI(Find(Title), "UIManual", "Move", false);
		Run("wait");
		Assert.Null(Find(Title));
		Assert.NotNull(Find("UIRoot/UI/UIManual"));
		// After a "Move" change, the slide cover rests at x = -2400.
		Assert.Equal(-2400, Find("UIRoot/FrontPanel/moveBlack").transform.localPosition.x);

		Manager.ChangeUI(Find("UIRoot/UI/UIManual"), "UITitle", "Alpha", false);
		Run("wait");
		Assert.Null(Find("UIRoot/UI/UIManual"));
		Assert.NotNull(Find(Title));
		// After an "Alpha" change, the fade cover is fully transparent.
		Assert.Equal(0, Get<UIWidget>("UIRoot/FrontPanel/alphaBlack").alpha);

		Manager.LoadPopupUI("UIScreen");
		Run("wait");
		Assert.NotNull(Find("UIRoot/UI/UIScreen"));
		Assert.NotNull(Find(Title));
	}

	[Fact]
	public void AnotherChangeTypeOrAnEmptyPopupNameLoadsNothing()
	{
		string output = string.Empty;
		// "Cut" is not one of the change types exercised above, so no "Load UI" line should appear
		// in the output.
		Manager.ChangeUI(Find(Title), "UIManual", "Cut", false);
		output += Run("wait");
		Manager.LoadPopupUI(string.Empty);
		output += Run("wait");
		Assert.DoesNotContain("Load UI", output);
		// One child means only the title is left under UI.
		Assert.Equal(1, ScreensUnderUI);
		Assert.NotNull(Find(Title));
	}

	[Fact]
	public void ClearingChangeRemovesEveryScreenUnderUI()
	{
		Run(Title + " UIManualON");
		Run(Title + " UIScreenON");
		// Three children: the title plus the manual and screen popups.
		Assert.Equal(3, ScreensUnderUI);
		// A null source with the clearing flag set removes every screen, so only UIFin stays.
		Manager.ChangeUI(null, "UIFin", "Move", true);
		Run("wait");
		Assert.Equal(1, ScreensUnderUI);
		Assert.NotNull(Find("UIRoot/UI/UIFin"));
	}

	[Fact]
	public void ButtonImagesFollowHoverPressAndDisabling()
	{
		Run(Title + " ClickScreen");
		Assert.Equal("Normal", ShownImage());
		Run(Button + " OnHover true");
		Assert.Equal("Press", ShownImage());
		Run(Button + " OnHover false");
		Assert.Equal("Normal", ShownImage());
		Run(Button + " OnPress true");
		Assert.Equal("Press", ShownImage());
		// The pointer is still over the button when the press ends, so the Press image stays.
		Run(Button + " OnHover true");
		Run(Button + " OnPress false");
		Assert.Equal("Press", ShownImage());
		Run(Button + " OnHover false");
		Run(Button + " SetEnabled false");
		Assert.Equal("Disable", ShownImage());
		// A disabled button's collider is off, and Run reports that instead of pressing.
		Assert.Contains("collider is off", Run(Button + " OnPress true"));
		Assert.Equal("Disable", ShownImage());
	}

	[Fact]
	public void SetEnabledNeedsADisabledImageAndHoldsIsEnabled()
	{
		Run(Title + " ClickScreen");
		UIObjectButton button = Get<UIObjectButton>(Button);
		button.SetEnabled(false);
		// Assigning isEnabled directly is expected not to override SetEnabled(false).
		button.isEnabled = true;
		Assert.False(button.isEnabled);
		Assert.False(Get<Collider>(Button).enabled);
		button.SetEnabled(true);
		Assert.True(button.isEnabled);
		Assert.Equal("Normal", ShownImage());

		// With no disabled image set, SetEnabled(false) is expected to leave the button enabled
		// and showing Normal.
		button.DisableBtu = null;
		button.SetEnabled(false);
		Assert.True(button.isEnabled);
		Assert.Equal("Normal", ShownImage());
	}

	[Fact]
	public void LanguageListOffersTheKnownLanguagesAndAPickSetsOne()
	{
		Run(Title + " UIScreenON");
		UIPopupList list = Get<UIPopupList>("UIRoot/UI/UIScreen/Language");
		// The list offers exactly these two entries, in this order.
		Assert.Equal(new[] { "English", "Japanese" }, list.items);
		Run("pick UIRoot/UI/UIScreen/Language Japanese");
		Assert.Equal("Japanese", Localization.language);
		Run("pick UIRoot/UI/UIScreen/Language English");
		Assert.Equal("English", Localization.language);
	}
}
