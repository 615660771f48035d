/*
 * Steps through a ring of selectable items, keeping only the item at levelIndex active, and swaps
 * between the selection and game containers. Load hands the chosen index to GameManager before
 * showing the game.
 */
using UnityEngine;

public class SelectManager : MonoBehaviour {
	public static SelectManager Instance;
	public GameObject selectContainer;
	public GameObject gameContainer;

	public GameObject[] items;

	private int levelIndex;
	private int maxIndex;
	private int prevIndex;

	void Awake () {
		Instance = this;

		maxIndex = items.Length - 1;
		// Only the first item is switched on here; the others keep their scene state.
		items[0].SetActive (true);
	}

	// Use this for initialization
	void Start () {
		ShowSelect ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SwitchLeft () {
		prevIndex = levelIndex;

		// Wraps around: with four items, moving left from index 0 goes to index 3.
		if (levelIndex == 0)
			levelIndex = maxIndex;
		else
			levelIndex --;

		items[prevIndex].SetActive (false);
		items[levelIndex].SetActive (true);
	}

	public void SwitchRight () {
		prevIndex = levelIndex;

		items[levelIndex].SetActive (false);

		if (levelIndex == maxIndex)
			levelIndex = 0;
		else
			levelIndex ++;

		items[prevIndex].SetActive (false);
		items[levelIndex].SetActive (true);
	}

	public void ShowSelect () {
		selectContainer.SetActive (true);
		gameContainer.SetActive (false);
	}

	public void CloseSelect () {
		selectContainer.SetActive (false);
		gameContainer.SetActive (true);
	}

	public void Load () {
		GameManager.Instance.Open (levelIndex);
		CloseSelect ();
	}

	public void Close () {
		ShowSelect ();
		GameManager.Instance.Close ();
	}
}
