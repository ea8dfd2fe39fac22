using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 3 to 6: a new game, reading, advancing and picture paging on the dialogue screen.
/// </summary>
public class DialogueTests : GameSession
{
	const string Image = "UIRoot/UI/UIImage";
	const string Box = Image + "/UI/DiaBox";

	public DialogueTests()
	{
		// Each test starts on the dialogue screen with entry 1 still being typed.
		Run("UIRoot/UI/UITitle TapStartBtn");
	}

	string Content
	{
		get { return Get<UILabel>(Box + "/Content").text; }
	}

	string Background
	{
		get { return Get<UITexture>(Image + "/BG").mainTexture.name; }
	}

	AudioSource Music
	{
		get { return Get<AudioSource>(Image); }
	}

	/// <summary>
	/// The first tap finishes the typing, the second goes on.
	/// </summary>
	string Advance()
	{
		Run(Image + " TapBox");
		return Run(Image + " TapBox");
	}

	[Fact]
	public void NewGameFadesToTheFirstEntry()
	{
		Assert.Null(Find("UIRoot/UI/UITitle"));
		Assert.Equal("Mira", Get<UILabel>(Box + "/NameLabel").text);
		// After the fade from black, alphaBlack has gone from 1 back to clear.
		Assert.Equal(0, Get<UIWidget>("UIRoot/FrontPanel/alphaBlack").alpha);
		Assert.Equal(1, Get<TweenAlpha>("UIRoot/FrontPanel/alphaBlack").from);
	}

	[Fact]
	public void ReadingTypesTheTextAndSwapsBackgroundMusicAndSound()
	{
		string full = DataManager.Instance.DiaData.DialogueList[0].Content;
		Assert.NotEqual(string.Empty, Content);
		// While typing, the label holds a non-empty prefix of the full text.
		Assert.NotEqual(full, Content);
		Assert.StartsWith(Content, full);
		Assert.Equal("101", Background);
		Assert.Equal(1, Get<UIWidget>(Image + "/BG").alpha);
		Assert.Equal("harbor", Music.clip.name);
		Assert.True(Music.isPlaying);
		Assert.Equal(1, Music.volume);

		Assert.Contains("SE : bell", Advance());
		Assert.Equal("bell", Get<AudioSource>(Image + "/SE").clip.name);
		Assert.Equal("Old Tomas", Get<UILabel>(Box + "/NameLabel").text);

		Advance();
		Texture stairs = Get<UITexture>(Image + "/BG").mainTexture;
		Assert.Equal("205", stairs.name);
		Advance();
		Assert.Equal("tension", Music.clip.name);
		// Entry 4 keeps entry 3's picture; Same checks that the texture is not reloaded.
		Assert.Same(stairs, Get<UITexture>(Image + "/BG").mainTexture);
	}

	[Fact]
	public void AdvancingFollowsEachEntrysTypeToTheEndScreen()
	{
		TweenPosition slide = Get<TweenPosition>(Image + "/FrontPanel/moveBlack");
		TweenAlpha fade = Get<TweenAlpha>(Image + "/FrontPanel/alphaBlack");
		Assert.Contains("DIA ID : 2", Advance());
		// Entry 2's Type is Move: the black panel has slid in to x 0.
		Assert.Equal(0, slide.to.x);
		Assert.Equal(0, fade.from);
		Assert.Contains("DIA ID : 3", Advance());
		// On to entry 3, the panel slides on through to -2400 and the box takes taps again.
		Assert.Equal(-2400, slide.to.x);
		Assert.Equal(-2400, slide.transform.localPosition.x);
		Assert.True(Get<BoxCollider>(Box).enabled);
		Assert.Equal(0, fade.from);
		Assert.Contains("DIA ID : 4", Advance());
		Assert.Contains("DIA ID : 5", Advance());
		// Entry 5 fades the black from 1 down to clear.
		Assert.Equal(1, fade.from);
		Assert.Equal(0, fade.to);
		Assert.Equal(0, Get<UIWidget>(Image + "/FrontPanel/alphaBlack").alpha);
		for (int id = 6; id <= 8; id++)
			Assert.Contains("DIA ID : " + id, Advance());
		// Past entry 8 (NextID -1), the end screen replaces the dialogue.
		Assert.Contains("Load UI : UIFin", Advance());
		Assert.Null(Find(Image));
		Assert.NotNull(Find("UIRoot/UI/UIFin"));
	}

	[Fact]
	public void ArrowKeysPageBackgroundsWhileTheBoxIsFadedOut()
	{
		// PlayForward fades the box out; the arrow keys page only while it is hidden.
		Assert.Contains("close text", Run(Box + " PlayForward"));
		Run("key RightArrow");
		Assert.Equal("205", Background);
		// Paging changes only the picture, never the text or the speaker.
		Assert.Equal("Mira", Get<UILabel>(Box + "/NameLabel").text);
		Run("key RightArrow");
		Assert.Equal("318", Background);
		Run("key LeftArrow");
		Assert.Equal("205", Background);
		Assert.Contains("open text", Run(Box + " Play false"));
	}

	[Fact]
	public void FirstTapOnlyFinishesTheTyping()
	{
		string output = Run(Image + " TapBox");
		Assert.Equal(DataManager.Instance.DiaData.DialogueList[0].Content, Content);
		Assert.DoesNotContain("DIA ID", output);
		Assert.Contains("DIA ID : 2", Run(Image + " TapBox"));
		Assert.DoesNotContain("DIA ID", Run(Image + " TapBox"));
	}

	[Fact]
	public void EmptyMusicMutesAndTheSameMusicKeepsPlaying()
	{
		AudioClip first = Music.clip;
		Advance();
		Assert.Same(first, Music.clip);
		for (int id = 3; id <= 6; id++)
			Advance();
		AudioClip tension = Music.clip;
		Assert.Equal("tension", tension.name);
		// An entry with empty BGM mutes the volume but leaves the clip playing; the next named
		// music restores volume 1.
		Assert.Equal(0, Music.volume);
		Assert.True(Music.isPlaying);
		Advance();
		Assert.Equal("dawn", Music.clip.name);
		Assert.Equal(1, Music.volume);
	}

	[Fact]
	public void AnIdWithNoEntryLeavesTheScreenAsItWas()
	{
		Run(Image + " TapBox");
		// ID 99 has no entry, so nothing changes, and the next tap still goes to entry 2.
		string output = Run(Image + " ReadDialogue 99");
		Assert.DoesNotContain("DIA ID", output);
		Assert.Equal(DataManager.Instance.DiaData.DialogueList[0].Content, Content);
		Assert.Equal("101", Background);
		Assert.Contains("DIA ID : 2", Run(Image + " TapBox"));
	}

	[Fact]
	public void ArrowsDoNothingWhileTheBoxShowsAndStopAtTheFirstAndLastBackground()
	{
		Assert.DoesNotContain("right", Run("key RightArrow"));
		Assert.Equal("101", Background);
		Run(Box + " PlayForward");
		Assert.DoesNotContain("DIA ID", Run("key LeftArrow"));
		Assert.Equal("101", Background);
		// The pictures run 101, 205, 318 to 572; four steps reach the last, and a fifth is
		// reported but does not move.
		for (int page = 0; page < 4; page++)
			Run("key RightArrow");
		Assert.Equal("572", Background);
		string output = Run("key RightArrow");
		Assert.Contains("right", output);
		Assert.DoesNotContain("DIA ID", output);
		Assert.Equal("572", Background);
	}

	[Fact]
	public void ArrowsPageFromThePictureTheTapsReached()
	{
		// Two advances reach entry 3 (205), and paging starts from there.
		Advance();
		Advance();
		Run(Box + " PlayForward");
		Run("key RightArrow");
		Assert.Equal("318", Background);
		Run("key LeftArrow");
		Assert.Equal("205", Background);
	}
}
