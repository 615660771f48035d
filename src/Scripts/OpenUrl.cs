using UnityEngine;

public class OpenUrl : MonoBehaviour {
	public string andoidURL, iosURL, wp8URL;
	public bool android = true, IOS = true, WP8 = true;

	void Start () {
		#if UNITY_IPHONE
		if (!IOS)
		#elif UNITY_WP8
		if (!WP8)
		#else
		if (!android)
		#endif
			gameObject.SetActive(false);
	}

	void OnClick () {
		#if UNITY_IPHONE
		Application.OpenURL(iosURL);
		#elif UNITY_WP8
		Application.OpenURL(wp8URL);
		#else
		Application.OpenURL(andoidURL);
		#endif
	}
}
