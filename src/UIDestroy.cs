/*
 * Destroys the GameObject this component sits on when DestroyUI is called.
 */
using UnityEngine;

public class UIDestroy : MonoBehaviour {

	public void DestroyUI()
	{
		Destroy (this.gameObject);
	}
}
