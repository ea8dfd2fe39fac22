/*
 * Shows a button's state by switching between normal, pressed and disabled child objects.
 * isEnabled combines the private flag set by SetEnabled with the Collider's enabled state. Hover,
 * press and disable messages all go through SetObject, which toggles only the normal and pressed
 * objects.
 */
using UnityEngine;

public class UIObjectButton : MonoBehaviour
{
	public GameObject NormalBtu;
	public GameObject PressBtu;
	public GameObject DisableBtu;
	
	[System.NonSerialized] bool _myEnabled = true;
	
	public bool isEnabled
	{
		get
		{
			if (!_myEnabled) return false;
			Collider col = GetComponent<Collider>();
			return col != null && col.enabled;
		}
		set
		{
			// After SetEnabled(false) this setter is ignored until SetEnabled(true).
			if (!_myEnabled) return;
			Collider col = GetComponent<Collider>();
			if (col == null) return;
			if (col.enabled != value) { col.enabled = value; UpdateImage(); }
		}
	}
	
	public void SetEnabled (bool enable)
	{
		// Without a disabled object SetEnabled changes nothing, neither the flag nor the Collider.
		if(DisableBtu == null){
			return;
		}else{
			_myEnabled = enable;
			GetComponent<Collider>().enabled = enable;
			if(_myEnabled){
				NormalBtu.SetActive(true);
				if(PressBtu != null){
					PressBtu.SetActive(false);
				}
				if (DisableBtu != null){
					DisableBtu.SetActive(false);
				}
			}else{
				NormalBtu.SetActive(false);
				if(PressBtu != null){
					PressBtu.SetActive(false);
				}
				if(DisableBtu != null){
					DisableBtu.SetActive(true);
				}
			}
		}
	}
	
	void OnDisable (){		
		SetObject(NormalBtu);
	}
	
	public void SetActive (bool active)
	{
		gameObject.SetActive(active);
		SetEnabled (active);
	}
	
	void OnHover (bool isOver){
		if(isEnabled && NormalBtu != null){
			SetObject (isOver ? PressBtu : NormalBtu);
		}
	}
	
	void OnPress (bool pressed){
		if (pressed) {
			SetObject(PressBtu);
		} else
			UpdateImage();
	}
	
	void UpdateImage ()
	{
		if (isEnabled) {
			// While enabled, a still-highlighted button keeps the pressed look after release.
			SetObject (UICamera.IsHighlighted(gameObject) ? PressBtu : NormalBtu);
		} else {
			SetObject(NormalBtu);
		}
	}
	
	void SetObject (GameObject button)
	{
		if(NormalBtu == null || PressBtu == null){
			return;
		}else{
			if(NormalBtu == button){
				NormalBtu.SetActive (true);
				PressBtu.SetActive (false);
			}else{
				NormalBtu.SetActive (false);
				PressBtu.SetActive (true);
			}
		}
	}
}
