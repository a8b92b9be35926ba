/*
 * Fills one row of the race standings with a player's name, colored by their room index, and an
 * icon for their state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerPlayerRate : MonoBehaviour
{
	public Text Name;
	public Text Rank;

	public Image StateImage;
	public Sprite FinishedSprite;
	public Sprite DeadSprite;

	void Start()
	{
		// The font size set in the editor is used as a divisor of the screen height; a height of
		// 720 with size 24 gives 30.
		Name.fontSize = Mathf.FloorToInt((float)Screen.height / Name.fontSize);
		Rank.fontSize = Mathf.FloorToInt((float)Screen.height / Rank.fontSize);
	}

	public void SetPosInfo(string name, int index, int state, string playerID)
	{
		Name.text = name;

		// Indexes 0 to 3 get fixed colors; any other index keeps the current color.
		switch (index)
		{
			case 0:
				Name.color = Color.red; break;
			case 1:
				Name.color = Color.green; break;
			case 2:
				Name.color = Color.magenta; break;
			case 3:
				Name.color = Color.yellow; break;
		}
		
		switch (state)
		{
			case -1: // Player is Dead
				StateImage.sprite = DeadSprite;
				StateImage.color = Color.white;
				break;
			case 0:	// Player is Finished
				StateImage.sprite = FinishedSprite;
				StateImage.color = Color.white;
				break;
			case 1:	// Player is Normal
				StateImage.color = Color.clear;
				break;
			case 2:	// Player is Disconnected
				StateImage.color = Color.clear;
				// Disconnected overrides the index color with grey.
				Name.color = Color.grey;
				break;
		}
	}
}
