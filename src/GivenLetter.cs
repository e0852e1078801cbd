/*
 * Holds one letter tile of the grid: its text, a background whose active state shows whether the
 * tile is still available, and flags for elimination and joker use.
 */
using UnityEngine;
using UnityEngine.UI;

public class GivenLetter : MonoBehaviour {

	public Image bg;
	public Text letter;

	public bool elendi;
	public bool isOpnedWithJoker;

	// Use this for initialization
	void Start () {

		elendi = false;

	}

	public void InitLetter(){
		bg.gameObject.SetActive (true);
		letter.text = string.Empty;
		elendi = false;
		isOpnedWithJoker = false;
	}

	public void FillLetter(string fillLetter){
		letter.text = fillLetter;
		bg.gameObject.SetActive (true);
		elendi = false;
		isOpnedWithJoker = false;
	}

	public void SelectLetter(){
		bg.gameObject.SetActive (false);
	}

	/// <summary>
	/// Tiles placed by a joker stay hidden, so removing that letter never returns the tile to the
	/// grid.
	/// </summary>
	public void DeselectLetter(){
		if (isOpnedWithJoker) {
			return;
		}
		bg.gameObject.SetActive (true);
	}
}
