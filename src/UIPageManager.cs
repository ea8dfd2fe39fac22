/*
 * Runs the dialogue page. ReadDialogue finds an entry by ID in DataManager's data and shows its
 * text with a typewriter effect, plus its speaker name, background, music and sound. TapBox either
 * finishes the typing or advances. A negative NextID goes to the ending screen; otherwise
 * CheckType reads the next entry directly or behind a slide or fade cover. The cover callbacks
 * load the entry while covered and block the dialogue box's collider until the cover leaves. While
 * the text box is hidden, the arrow keys page through entries with differing backgrounds.
 */
using UnityEngine;

public class UIPageManager : MonoBehaviour {
	private static UIPageManager sInstance = null;
	
	public static UIPageManager Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = (UIPageManager)FindObjectOfType (typeof(UIPageManager));
			}
			return sInstance;
		}
		set
		{
			sInstance = value;
		}
	}
	public GameObject Content;
	public UILabel NameLabel;
	public GameObject BG;
	public AudioSource SE;
	/// <summary>
	/// NextDiaID and NextType come from the last entry shown and drive the next advance.
	/// </summary>
	private int NextDiaID;
	private string NextType;
	/// <summary>
	/// False while the typewriter runs; TypewrterFinished sets it, and TapBox advances only once it
	/// is true.
	/// </summary>
	private bool writeOver;
	private bool isTextOn;
	private string imageName;

	public void UIScreenON(){
		UIManager.Instance.LoadPopupUI("UIScreen");
	}
	public void UISceneON(){
		UIManager.Instance.LoadPopupUI("UIScene");
	}
	public void UIManualON(){
		UIManager.Instance.LoadPopupUI("UIManual");
	}
	public void BackToTitle(){
		UIManager.Instance.ChangeUI (this.gameObject, "UITitle","Move",true);	
	}
	public void TapBox(){
		if (writeOver) {
			// A negative NextID marks the last entry: the box stops taking taps and the page
			// slides to UIFin, clearing all UI.
			if(NextDiaID < 0){
				toggleTapBoxCollider(false);
				UIManager.Instance.ChangeUI (this.gameObject, "UIFin","Move",true);
			}else{
				CheckType(NextType);
			}
		} else {
			Content.GetComponent<TypewriterEffect>().Finish();
		}
	}

	public void ReadDialogue(int ID){
		GameDataEditor.GDEDataData diaData = DataManager.Instance.DiaData;
		// Every entry is scanned, so with duplicate IDs the last match sets NextID and Type; an
		// unknown ID changes nothing.
		if(diaData.DialogueList.Count > 0){
			for(int i = 0; i < diaData.DialogueList.Count; i++){
				if(ID == diaData.DialogueList[i].ID){
					Debug.Log ("DIA ID : " + diaData.DialogueList[i].ID);
					Content.GetComponent<UILabel>().text = diaData.DialogueList[i].Content;
					Content.GetComponent<TypewriterEffect>().ResetToBeginning();
					writeOver = false;
					NameLabel.text = diaData.DialogueList[i].Name;
					// An empty BGM mutes the track without stopping it; a different name, or any name
					// after a mute, loads and restarts it, the same name keeps it playing.
					if(diaData.DialogueList[i].BGM == string.Empty){
						this.gameObject.GetComponent<AudioSource>().volume = 0;
					}else if(diaData.DialogueList[i].BGM != this.gameObject.GetComponent<AudioSource>().clip.name || this.gameObject.GetComponent<AudioSource>().volume == 0){
						LoadBGM(diaData.DialogueList[i].BGM);
					}
					if(diaData.DialogueList[i].SE != string.Empty){
						Debug.Log("SE : " + diaData.DialogueList[i].SE);
						LoadSE(diaData.DialogueList[i].SE);
					}

					// The background reloads and fades in only when the image name differs, so
					// entries sharing a picture don't flash.
					if(diaData.DialogueList[i].ImageName != BG.GetComponent<UITexture>().mainTexture.name){
						LoadBG(diaData.DialogueList[i].ImageName);
					}


					NextDiaID = diaData.DialogueList[i].NextID;
					NextType = diaData.DialogueList[i].Type;
				}
			}
		}
	}

	public void TypewrterFinished(){
		writeOver = true;
	}

	void LoadBGM(string name){
		this.gameObject.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load ("BGM/"+name,typeof(AudioClip));
		this.gameObject.GetComponent<AudioSource>().Play ();
		this.gameObject.GetComponent<TweenVolume>().ResetToBeginning ();
		this.gameObject.GetComponent<TweenVolume>().Play ();
	}

	void LoadBG(string name){
		BG.GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load ("Texture/"+name,typeof(Texture2D));
		BG.GetComponent<TweenAlpha>().ResetToBeginning ();
		BG.GetComponent<TweenAlpha>().Play ();
	}

	void LoadSE(string name){

		SE.clip = (AudioClip)Resources.Load ("SE/"+name,typeof(AudioClip));
		SE.Play ();
	}
	/// <summary>
	/// Types other than "Move" and "Alpha", null included, read the next entry at once with no
	/// cover.
	/// </summary>
	void CheckType(string typeName){
		switch(typeName){
		case "Move":
			moveBlack(true);
			break;
		case "Alpha":
			alphaBlack(true);
			break;
		default:
			ReadDialogue(NextDiaID);
			break;
		}
	}
	
	/// <summary>
	/// Unlike UIManager's version, every cover tween here disables the dialogue box so taps can't
	/// advance mid-transition. The cut-out's completion turns it back on.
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
		toggleTapBoxCollider (false);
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
		toggleTapBoxCollider(false);
	}
	void toggleTapBoxCollider(bool isOpen){
		this.transform.Find ("UI/DiaBox").GetComponent<BoxCollider>().enabled = isOpen;
	}
	public void blackMoveOver(){
		// At x 0 the view is covered: the next entry loads hidden, then the cover slides out, and
		// the end of that slide re-enables tapping.
		if(this.transform.Find ("FrontPanel/moveBlack").localPosition.x == 0){
			ReadDialogue(NextDiaID);
			moveBlack(false);
		}else{
			toggleTapBoxCollider(true);
		}
	}
	public void blackAlphaOver(){
		TweenAlpha blackAlpha = this.transform.Find ("FrontPanel/alphaBlack").GetComponent<TweenAlpha> ();
		if (blackAlpha.to == 1) {
			ReadDialogue (NextDiaID);
			alphaBlack (false);
		} else {
			toggleTapBoxCollider(true);
		}
	}

	/// <summary>
	/// Tracks the dialogue box's visibility by its alpha. Below 1 counts as closed, which enables
	/// arrow-key paging in Update.
	/// </summary>
	public void TextAlphaFinished(){
		if (this.transform.Find ("UI/DiaBox").GetComponent<UITexture>().color.a < 1) {
			Debug.Log("close text");
			isTextOn = false;
		} else {
			Debug.Log("open text");
			isTextOn = true;
		}
	}
	void TapRight(){
		Debug.Log ("right");
		// Paging right stops when the shown image is named "572", and paging left when it is
		// "101".
		if (imageName != "572") {
			changeImage(NextDiaID,true);
		}
	}
	void TapLeft(){
		Debug.Log ("left");
		if (imageName != "101") {
			// If NextID is the shown ID plus one, minus 2 gives the previous entry; e.g. NextID 6
			// steps back to 4. Results below 1 become 1.
			int NowDiaID = NextDiaID - 2;
			if(NowDiaID < 1){
				NowDiaID = 1;
			}
			changeImage(NowDiaID,false);
		}
	}
	/// <summary>
	/// Each step runs the full ReadDialogue, music and sound included. While the background still
	/// equals imageName, it recurses one ID further in the chosen direction, clamping at 1 going
	/// back. imageName then records the new picture.
	/// </summary>
	void changeImage(int ID, bool isNext){
		ReadDialogue(ID);
		if (imageName == BG.GetComponent<UITexture> ().mainTexture.name) {
			if(isNext){
				ID ++;
				changeImage(ID,true);
			}else{
				ID--;
				if(ID < 1){
					ID = 1;
				}
				changeImage(ID,false);
			}
		} else {
			imageName = BG.GetComponent<UITexture> ().mainTexture.name;
		}
	}

	void Update () {
		if (!isTextOn) {
			// Paging starts from the picture shown, also when taps reached it.
			imageName = BG.GetComponent<UITexture>().mainTexture.name;
			if (Input.GetKeyDown (KeyCode.LeftArrow)) {
				TapLeft ();
			} 
			if (Input.GetKeyDown (KeyCode.RightArrow)) {
				TapRight ();
			}
		}
	}
	/// <summary>
	/// The text box starts counted as visible, so arrow paging stays off until TextAlphaFinished
	/// reports it closed.
	/// </summary>
	void Start(){
		isTextOn = true;
		imageName = BG.GetComponent<UITexture>().mainTexture.name;
	}
}
