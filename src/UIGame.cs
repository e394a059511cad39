/*
 * Writes health and the end-of-level result, such as "Game over, score 0", into two UI Text
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame : MonoBehaviour
{
	public Text hpText, completeText;

	public void SetHP (int hp)
	{
		hpText.text = hp.ToString();
	}

	public void Complete (bool win, int score)
	{
		completeText.text = (win ? "Level complete" : "Game over") + ", score " + score;
	}
}
