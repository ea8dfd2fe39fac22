/*
 * Title screen handlers. They toggle child button groups and the credits, open popups through
 * UIManager, start a new game with a fade, or quit.
 */
using UnityEngine;

public class UITitle : MonoBehaviour {

	public void ClickScreen()
	{
		this.transform.Find ("ClickScreen").gameObject.SetActive (false);
		this.transform.Find ("Btns_1").gameObject.SetActive (true);
	}

	public void StartTitle()
	{
		// Dialogue data must be loaded before any UIImage page reads it, so this runs before
		// loading scene index 1.
		DataManager.Instance.InitData ();
		Application.LoadLevel (1);
	}
	public void TapStartBtn()
	{
		// A new game always starts from dialogue entry 1.
		UIManager.Instance.UIImageReadID = 1;
		UIManager.Instance.ChangeUI (this.gameObject, "UIImage","Alpha",true);
	}
	public void QuitGame(){
		Application.Quit ();
	}

	public void Btns122(){
		this.transform.Find ("Btns_1").gameObject.SetActive(false);
		this.transform.Find ("Btns_2").gameObject.SetActive(true);
	}
	public void Btns221(){
		this.transform.Find ("Btns_2").gameObject.SetActive(false);
		this.transform.Find ("Btns_1").gameObject.SetActive(true);
	}

	public void UIScreenON(){
		UIManager.Instance.LoadPopupUI("UIScreen");
	}

	public void UISceneON(){
		UIManager.Instance.LoadPopupUI("UIScene");
	}

	public void UIManualON(){
		UIManager.Instance.LoadPopupUI("UIManual");
	}

	public void UICreditON(){
		this.transform.Find ("UICredit").gameObject.SetActive (true);
	}
	public void UICreditOFF(){
		this.transform.Find ("UICredit").gameObject.SetActive (false);
	}
}
