/*
 * Swaps full-screen UI prefabs behind a black cover. ChangeUI stores the screen to remove and the
 * prefab to load, then starts a slide or a fade over the view. When blackMoveOver or
 * blackAlphaOver finds the cover fully in place, it removes the old UI and instantiates the new
 * prefab from Resources/Prefabs/UI under the "UI" child. It then plays the cover back out. The
 * request lives in shared fields, so a second ChangeUI before the cover lands replaces the first.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
	private static UIManager sInstance = null;
	
	public static UIManager Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = (UIManager)FindObjectOfType (typeof(UIManager));
			}
			return sInstance;
		}
		set
		{
			sInstance = value;
		}
	}

	private string NextUIName;
	private GameObject DestroyUI;
	private bool ClearALLUI;
	/// <summary>
	/// Dialogue ID handed to UIPageManager.ReadDialogue when the loaded screen is UIImage; callers
	/// set it before ChangeUI.
	/// </summary>
	public int UIImageReadID;

	/// <summary>
	/// "Move" slides the cover and "Alpha" fades it; any other typeName starts no tween, so the
	/// stored request waits.
	/// </summary>
	public void ChangeUI(GameObject destroyUI, string nextName, string typeName, bool clearALLUI){
		NextUIName = nextName;
		DestroyUI = destroyUI;
		ClearALLUI = clearALLUI;
		switch(typeName){
		case "Move":
			moveBlack(true);
			break;
		case "Alpha":
			alphaBlack(true);
			break;
		}
	}
	/// <summary>
	/// Cut-in slides the cover from x 2400 to 0 over the view; cut-out moves it from 0 to -2400.
	/// Only x is changed.
	/// </summary>
	void moveBlack(bool isCutIn){
		TweenPosition blackMove = this.transform.Find ("FrontPanel/moveBlack").GetComponent<TweenPosition> ();
		if (isCutIn) {
			blackMove.from.x = 2400;
			blackMove.to.x = 0;		
		} else {
			blackMove.from.x = 0;
			blackMove.to.x = -2400;		
		}
		blackMove.ResetToBeginning ();
		blackMove.PlayForward ();
	}
	public void blackMoveOver(){
		// Only the cut-in ends at x 0, so the swap runs once per transition and the cut-out's end
		// falls through.
		if (this.transform.Find ("FrontPanel/moveBlack").localPosition.x == 0) {
			// ClearALLUI destroys every child of "UI", so a separate destroy of DestroyUI is
			// skipped.
			if(ClearALLUI){
				ClearUI();
				DestroyUI = null;
			}else if (DestroyUI != null) {
				Destroy (DestroyUI);
				DestroyUI = null;
			}
			// NextUIName is emptied after loading so a repeated callback does not load the prefab
			// again.
			if(NextUIName != string.Empty){
				Debug.Log("Load UI : " + NextUIName);
				GameObject nextUI = Instantiate(Resources.Load("Prefabs/UI/"+NextUIName)) as GameObject;
				nextUI.transform.parent = this.gameObject.transform.Find("UI");
				nextUI.transform.localScale = new Vector3(1,1,1);
				
				nextUI.transform.position = new Vector3(0,0,0);
				nextUI.name = NextUIName;
				NextUIName = string.Empty;
				// The instance was just renamed to the prefab name, so this matches the requested
				// name rather than a clone name.
				if(nextUI.name == "UIImage"){
					nextUI.GetComponent<UIPageManager>().ReadDialogue(UIImageReadID);
				}
			}
			moveBlack(false);
		}
	}
	void alphaBlack(bool isCutIn){
		TweenAlpha blackAlpha = this.transform.Find ("FrontPanel/alphaBlack").GetComponent<TweenAlpha> ();
		if (isCutIn) {
			blackAlpha.from = 0;
			blackAlpha.to = 1;		
		} else {
			blackAlpha.from = 1;
			blackAlpha.to = 0;		
		}
		blackAlpha.ResetToBeginning ();
		blackAlpha.PlayForward ();
	}
	public void blackAlphaOver(){
		TweenAlpha blackAlpha = this.transform.Find ("FrontPanel/alphaBlack").GetComponent<TweenAlpha> ();
		// Fade-in targets 1 and fade-out targets 0, which tells which half ended; the rest mirrors
		// blackMoveOver.
		if (blackAlpha.to == 1) {
			if(ClearALLUI){
				ClearUI();
				DestroyUI = null;
			}else if (DestroyUI != null) {
				Destroy (DestroyUI);
				DestroyUI = null;
			}
			if(NextUIName != string.Empty){
				Debug.Log("Load UI : " + NextUIName);
				GameObject nextUI = Instantiate(Resources.Load("Prefabs/UI/"+NextUIName)) as GameObject;
				nextUI.transform.parent = this.gameObject.transform.Find("UI");
				nextUI.transform.localScale = new Vector3(1,1,1);
				
				nextUI.transform.position = new Vector3(0,0,0);
				nextUI.name = NextUIName;
				NextUIName = string.Empty;
				if(nextUI.name == "UIImage"){
					nextUI.GetComponent<UIPageManager>().ReadDialogue(UIImageReadID);
				}
			}
			alphaBlack(false);
		}
	}
	
	/// <summary>
	/// Adds a prefab under "UI" at once, with no cover and no removal; an empty name does nothing.
	/// </summary>
	public void LoadPopupUI(string name){
		if(name != string.Empty){
			Debug.Log("Load UI : " + name);
			GameObject pageUI = Instantiate(Resources.Load("Prefabs/UI/"+name)) as GameObject;
			pageUI.transform.parent = this.gameObject.transform.Find("UI");
			pageUI.transform.localScale = new Vector3(1,1,1);
			
			pageUI.transform.position = new Vector3(0,0,0);
			pageUI.name = name;
		}
	}
	/// <summary>
	/// Destroy takes effect at frame end, so childCount stays fixed during the loop and every child
	/// is destroyed.
	/// </summary>
	private void ClearUI(){
		if(this.transform.Find ("UI").childCount > 0){
			for(int i = 0; i < this.transform.Find ("UI").childCount ; i++){
				Destroy(this.transform.Find ("UI").GetChild(i).gameObject);
			}
		}
	}
}
