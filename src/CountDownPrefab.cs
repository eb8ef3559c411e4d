/*
 * Shows a number that counts down once per second and then clears, each step starting a new
 * coroutine with the decremented value; e.g. SetTime(3) shows 3, 2, 1 and then empty text.
 */
using UnityEngine;
using System.Collections;

public class CountDownPrefab : MonoBehaviour 
{
	public UILabel numAnim;
	public int maxNum = 10;

	private void Awake()
	{
		numAnim.text = string.Empty;
	}

	public void SetTime(int _time)
	{
		maxNum = _time;
		StartCountDown();
	}

	private void StartCountDown()
	{
		StartCoroutine(StartCountDownTime(maxNum));
	}

	IEnumerator StartCountDownTime(int time)
	{
		numAnim.text = time.ToString();
		yield return SettingsMng.wait_1_Seconds;
		time--;
		if(time <= 0)
		{
			numAnim.text = string.Empty;
		}
		else
		{
			StopCoroutine("StartCountDownTime");
			StartCoroutine(StartCountDownTime(time));
		}
	}
}
