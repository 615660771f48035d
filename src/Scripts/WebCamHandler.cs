using UnityEngine;
using System.Collections;

public class WebCamHandler : MonoBehaviour {
	public static WebCamHandler Instance;

	public int requestWidth = 320;
	public int requestHeight = 240;

	public bool iosFix;

	private WebCamTexture webcam;
	private UITexture texture;
	private WebCamDevice[] devices;
	private string deviceName;
	private WebCamTexture wct;
	private string resultString;
	private bool update;
	private Color32[] data;
	private Quaternion baseRotation;

	void Awake () {
		Instance = this;

		texture = GetComponent<UITexture>();
		IOSFix();
		SwitchOffIfWP8();
	}

	// Use this for initialization
	IEnumerator Start () {
		yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
		if (Application.HasUserAuthorization(UserAuthorization.WebCam))
		{
			devices = WebCamTexture.devices;
			deviceName = devices[0].name;
			wct = new WebCamTexture (deviceName, requestWidth, requestHeight, 24);
			texture.mainTexture = wct;
			texture.material.mainTexture = wct;

			
			baseRotation = transform.rotation;
			
			wct.Play();
			resultString = "no problems";
		} else {
			resultString = "no permission!";
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void StartWebCam () {
		if (!wct.isPlaying)
			wct.Play ();
	}

	public void StopWebCam () {
		if (wct.isPlaying)
			wct.Stop ();
	}

	private void IOSFix () {
		#if UNITY_IPHONE
		if (!iosFix) {
			WebCamTexture.devices[0] = new WebCamDevice(){name = "Front Camera", isFrontFacing = false}; 
			WebCamTexture.devices[1] = new WebCamDevice(){name = "Back Camera", isFrontFacing = false};
		}
		#endif
	}

	private void SwitchOffIfWP8 () {
		#if UNITY_WP8
		gameObject.SetActive(false);
		#endif
	}
}
