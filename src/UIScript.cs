/*
 * Counts points and shows the running total in scoreText, which must be assigned first.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScript : MonoBehaviour
{
	public int score;
	public Text scoreText;

	public void ScoreCalculate()
	{
		score++;
		scoreText.text = score.ToString();
	}
}
