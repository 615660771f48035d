using UnityEngine;

public class OpenUrl : MonoBehaviour {
	public string andoidURL, iosURL, wp8URL;
	public bool android = true, IOS = true, WP8 = true;

	void Start () {
		if (!android)
			gameObject.SetActive(false);
	}

	void OnClick () {
		Application.OpenURL(andoidURL);
	}
}
