// Stand-in for NGUI's UITexture: a widget that shows a texture through its material.
using UnityEngine;

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
	public Material material = new Material ();
}
