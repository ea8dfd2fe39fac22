/*
 * Scene-select popup. Each of eight buttons stores its dialogue ID in UIManager.UIImageReadID and
 * fades to the UIImage screen, clearing all UI. The dialogue page then starts at that ID.
 */
using UnityEngine;

public class UIScene : MonoBehaviour {
	/// <summary>
	/// Starting dialogue IDs, one per button, set in the inspector.
	/// </summary>
	public int ID_1;
	public int ID_2;
	public int ID_3;
	public int ID_4;
	public int ID_5;
	public int ID_6;
	public int ID_7;
	public int ID_8;

	public void ClickBtn_1()
	{
		// Set before ChangeUI, since UIManager reads it only when it instantiates UIImage under
		// the cover.
		UIManager.Instance.UIImageReadID = ID_1;
		UIManager.Instance.ChangeUI (this.gameObject, "UIImage","Alpha",true);
	}
	public void ClickBtn_2()
	{
		UIManager.Instance.UIImageReadID = ID_2;
		UIManager.Instance.ChangeUI (this.gameObject, "UIImage","Alpha",true);
	}
	public void ClickBtn_3()
	{
		UIManager.Instance.UIImageReadID = ID_3;
		UIManager.Instance.ChangeUI (this.gameObject, "UIImage","Alpha",true);
	}
	public void ClickBtn_4()
	{
		UIManager.Instance.UIImageReadID = ID_4;
		UIManager.Instance.ChangeUI (this.gameObject, "UIImage","Alpha",true);
	}
	public void ClickBtn_5()
	{
		UIManager.Instance.UIImageReadID = ID_5;
		UIManager.Instance.ChangeUI (this.gameObject, "UIImage","Alpha",true);
	}
	public void ClickBtn_6()
	{
		UIManager.Instance.UIImageReadID = ID_6;
		UIManager.Instance.ChangeUI (this.gameObject, "UIImage","Alpha",true);
	}
	public void ClickBtn_7()
	{
		UIManager.Instance.UIImageReadID = ID_7;
		UIManager.Instance.ChangeUI (this.gameObject, "UIImage","Alpha",true);
	}
	public void ClickBtn_8()
	{
		UIManager.Instance.UIImageReadID = ID_8;
		UIManager.Instance.ChangeUI (this.gameObject, "UIImage","Alpha",true);
	}
}
