/*
 * Slot that shows a letter taken from a GivenLetter: it clears on deselect, turns green for
 * joker-opened letters and turns red for one second when ShowRongColor is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedLetter : MonoBehaviour
{
	public Text letter;
	public GivenLetter givenLetter;
	Color lastColor;
	bool selectable = true;

	void Awake()
	{
		InitLetter();
	}

	public void InitLetter()
	{
		letter.text = string.Empty;
		givenLetter = null;
		letter.color = Color.black;
	}

	public void SelectLetter(GivenLetter gl)
	{
		givenLetter = gl;
		letter.text = givenLetter.letter.text;
		givenLetter.SelectLetter();

		if (givenLetter.isOpnedWithJoker)
		{
			letter.color = Color.green;
		}
	}

	public void DeselectLetter()
	{
		// Joker-opened letters cannot be removed, and deselection is blocked while the red flash
		// is showing.
		if (givenLetter == null || givenLetter.isOpnedWithJoker || !selectable)
			return;
		
		givenLetter.DeselectLetter();
		InitLetter();
		SoundManager.instance.PlayDeleteSound();
	}

	public void ShowRongColor()
	{
		selectable = false;
		lastColor = letter.color;
		letter.color = Color.red;
		// After one second, TurnLastColor restores the saved color and allows deselection again.
		Invoke("TurnLastColor", 1f);
	}

	void TurnLastColor()
	{
		letter.color = lastColor;
		selectable = true;
	}
}
