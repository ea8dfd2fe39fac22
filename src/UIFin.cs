/*
 * Ending-screen buttons that slide back to the title, clearing all UI, or quit.
 */
using UnityEngine;

public class UIFin : MonoBehaviour {

	public void ClickBack()
	{
		UIManager.Instance.ChangeUI (this.gameObject, "UITitle","Move",true);
	}

	public void ClickExit()
	{
		Application.Quit ();
	}
}
