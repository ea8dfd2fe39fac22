// Replacement for NGUI's UICamera: which object the pointer is over.
using UnityEngine;

public class UICamera
{
	/// <summary>
	/// Set by the host as the pointer moves.
	/// </summary>
	public static GameObject hoveredObject;

	public static bool IsHighlighted(GameObject go)
	{
		return hoveredObject != null && hoveredObject == go;
	}
}
