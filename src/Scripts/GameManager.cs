/*
 * Shows one hologram at a time together with a light, toggled by Action, and spins the shown
 * hologram about its own Z axis each frame while active. SelectManager picks the index through
 * Open and hides everything through Close.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager Instance;

	public GameObject[] holograms;
	public AudioClip[] sounds;

	public GameObject hologramLight;
	public bool isActive;

	private Transform currentHolo;
	private int currentIndex;

	public float rotationSpeed = 100f;
	
	void Awake () {
		Instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		UpdateHolo ();
	}

	public void Action () {
		isActive = !isActive;
		hologramLight.SetActive (isActive);
		holograms[currentIndex].SetActive (isActive);
		// currentHolo must be set here before Update rotates it, because Open alone does not set
		// it.
		currentHolo = holograms[currentIndex].transform;
		if (isActive) {
			AudioPlayerScript.Instance.PlaySound (sounds[Random.Range (0, sounds.Length)]);
		}
	}

	private void UpdateHolo () {
		if (isActive) {
			currentHolo.RotateAround (currentHolo.position, Vector3.forward, -rotationSpeed * Time.deltaTime);
		}
	}

	public void Open (int index) {
		currentIndex = index;
	}

	public void Close () {
		isActive = false;
		holograms[currentIndex].SetActive (false);
		hologramLight.SetActive (false);
	}
}
