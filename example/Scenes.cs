/*
 * Builds in code the objects, children and components that the game's scripts and Host.Find
 * expect, then starts the game at level 0. Boot registers two level builders and six prefabs with
 * EngineHost before calling Boot(0), so every prefab path is in place by the time a level loads.
 * The helpers Child, Label, Tween and FrontPanel make named children, and those names form the
 * paths that Host commands use, such as "UIRoot/UI/UITitle". Tweens are added disabled, and their
 * onFinished lists name methods on a script, which EventDelegate calls through EngineHost when a
 * tween ends.
 */
using UnityEngine;

/// <summary>
/// The engine's part of the game's scenes: levels 0 and 1 and the prefabs under Prefabs/UI, with
/// the children, components and wiring that the scripts look up.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registers the levels and prefabs and loads level 0, whose Boot object holds UITitle for
	/// StartTitle.
	/// </summary>
	public static void Boot()
	{
		// Each level is handed over as a builder delegate rather than built here; level 0 holds
		// only the Boot object.
		EngineHost.RegisterLevel(0, () => new GameObject("Boot").AddComponent<UITitle>());
		EngineHost.RegisterLevel(1, Interface);
		// Every prefab is built once, here, and kept under its resource path. Each path names the
		// object's own name (UIImage, UIScene, UIScreen, UIFin), not the builder's name (Dialogue,
		// ChapterSelect, ScreenSettings, End).
		EngineHost.RegisterPrefab("Prefabs/UI/UITitle", Title());
		EngineHost.RegisterPrefab("Prefabs/UI/UIImage", Dialogue());
		EngineHost.RegisterPrefab("Prefabs/UI/UIScene", ChapterSelect());
		EngineHost.RegisterPrefab("Prefabs/UI/UIScreen", ScreenSettings());
		EngineHost.RegisterPrefab("Prefabs/UI/UIManual", Manual());
		EngineHost.RegisterPrefab("Prefabs/UI/UIFin", End());
		// Called last, so level 0 starts with all levels and prefabs registered.
		EngineHost.Boot(0);
	}

	/// <summary>
	/// Level 1: UIRoot with the UIManager, its black panels, and UI holding the title.
	/// </summary>
	static void Interface()
	{
		GameObject root = new GameObject("UIRoot");
		FrontPanel(root, root.AddComponent<UIManager>());
		// Instantiate gives the copy a name ending in "(Clone)", so the rename is what keeps the
		// path UIRoot/UI/UITitle findable.
		GameObject title = (GameObject)Object.Instantiate(Resources.Load("Prefabs/UI/UITitle"));
		title.name = "UITitle";
		title.transform.parent = Child(root, "UI").transform;
	}

	static GameObject Title()
	{
		GameObject title = new GameObject("UITitle");
		title.AddComponent<UITitle>();
		// At start only ClickScreen prints, because Print skips an object that is inactive and
		// everything under it.
		Label(title, "ClickScreen", "Touch the screen");
		GameObject firstPage = Label(title, "Btns_1", "New Game / Chapters / More");
		GameObject start = Label(firstPage, "StartBtn", "New Game");
		// The collider lets Host.Send pass On... pointer events to the button while the collider
		// is enabled.
		start.AddComponent<BoxCollider>();
		UIObjectButton button = start.AddComponent<UIObjectButton>();
		button.NormalBtu = Child(start, "Normal");
		button.PressBtu = Child(start, "Press");
		button.DisableBtu = Child(start, "Disable");
		// Only Normal stays active, so the button first shows its normal state.
		button.PressBtu.SetActive(false);
		button.DisableBtu.SetActive(false);
		// Deactivated after its children are built; they keep activeSelf true but stay hidden
		// under it.
		firstPage.SetActive(false);
		Label(title, "Btns_2", "Screen / Manual / Credits / Quit / Back").SetActive(false);
		Label(title, "UICredit", "Story, scripts and placeholder art by the developers").SetActive(false);
		return title;
	}

	static GameObject Dialogue()
	{
		GameObject screen = new GameObject("UIImage");
		UIPageManager page = screen.AddComponent<UIPageManager>();
		// The clip is named so that Describe can print "playing none" while the source plays.
		screen.AddComponent<AudioSource>().clip = new AudioClip { name = "none" };
		Tween<TweenVolume>(screen, 1f).to = 1;
		page.BG = Child(screen, "BG");
		page.BG.AddComponent<UITexture>().mainTexture = new Texture2D { name = "none" };
		Tween<TweenAlpha>(page.BG, 0.5f).to = 1;
		page.SE = Child(screen, "SE").AddComponent<AudioSource>();
		GameObject box = Child(Child(screen, "UI"), "DiaBox");
		box.AddComponent<BoxCollider>();
		box.AddComponent<UITexture>();
		// The box fades from full alpha, and the page's TextAlphaFinished runs when the fade ends.
		TweenAlpha boxFade = Tween<TweenAlpha>(box, 0.3f);
		boxFade.from = 1;
		boxFade.onFinished.Add(new EventDelegate(page, "TextAlphaFinished"));
		page.NameLabel = Label(box, "NameLabel", string.Empty).GetComponent<UILabel>();
		page.Content = Label(box, "Content", string.Empty);
		// Label has already added the UILabel that TypewriterEffect reads in ResetToBeginning; the
		// end of typing calls TypewrterFinished on the page.
		page.Content.AddComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(page, "TypewrterFinished"));
		// The page is the target, so blackMoveOver and blackAlphaOver reach UIPageManager.
		FrontPanel(screen, page);
		return screen;
	}

	static GameObject ChapterSelect()
	{
		GameObject chapters = new GameObject("UIScene");
		UIScene scene = chapters.AddComponent<UIScene>();
		// Chapter IDs run 1 to 8, matching the eight chapters the label lists.
		scene.ID_1 = 1;
		scene.ID_2 = 2;
		scene.ID_3 = 3;
		scene.ID_4 = 4;
		scene.ID_5 = 5;
		scene.ID_6 = 6;
		scene.ID_7 = 7;
		scene.ID_8 = 8;
		chapters.AddComponent<UIDestroy>();
		Label(chapters, "Chapters", "Chapter 1 2 3 4 5 6 7 8 / Close");
		return chapters;
	}

	static GameObject ScreenSettings()
	{
		GameObject settings = new GameObject("UIScreen");
		settings.AddComponent<UIScreen>();
		settings.AddComponent<UIDestroy>();
		Label(settings, "Sizes", "1024x576 / 1280x720 / Close");
		GameObject language = Child(settings, "Language");
		// English is the only item, so Host.Pick on this list rejects any other language.
		language.AddComponent<UIPopupList>().items.Add("English");
		language.AddComponent<LanguageSelection>();
		return settings;
	}

	static GameObject Manual()
	{
		GameObject manual = new GameObject("UIManual");
		manual.AddComponent<UIDestroy>();
		Label(manual, "Text", "Tap the box to read on. Hide the box to page through the pictures with the arrow keys.");
		return manual;
	}

	static GameObject End()
	{
		GameObject end = new GameObject("UIFin");
		end.AddComponent<UIFin>();
		Label(end, "Text", "The End / Back to title / Exit");
		return end;
	}

	/// <summary>
	/// The black panels of a screen change: moveBlack slides in from x 2400, alphaBlack fades in
	/// from clear; each tween's end is wired to the target's blackMoveOver or blackAlphaOver.
	/// </summary>
	static void FrontPanel(GameObject parent, MonoBehaviour target)
	{
		GameObject panel = Child(parent, "FrontPanel");
		GameObject move = Child(panel, "moveBlack");
		move.AddComponent<UITexture>().color = new Color(0, 0, 0, 1);
		// A nonzero x makes Describe print "x 2400" until the panel is moved.
		move.transform.localPosition = new Vector3(2400, 0, 0);
		Tween<TweenPosition>(move, 0.5f).onFinished.Add(new EventDelegate(target, "blackMoveOver"));
		GameObject fade = Child(panel, "alphaBlack");
		fade.AddComponent<UITexture>().color = new Color(0, 0, 0, 0);
		Tween<TweenAlpha>(fade, 0.5f).onFinished.Add(new EventDelegate(target, "blackAlphaOver"));
	}

	/// <summary>
	/// A tween that waits to be played.
	/// </summary>
	static T Tween<T>(GameObject obj, float duration) where T : UITweener, new()
	{
		T tween = obj.AddComponent<T>();
		tween.duration = duration;
		// Disabled so that it does not advance until it is played.
		tween.enabled = false;
		return tween;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// Parenting through the transform lets Transform.Find reach the child by its name.
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Label(GameObject parent, string name, string text)
	{
		GameObject child = Child(parent, name);
		child.AddComponent<UILabel>().text = text;
		return child;
	}
}
