/*
 * After the summary animation stops and the delay runs out, counts race coins up on screen and
 * adds PointsforCoin points for each coin shown. When the count reaches raceCoins, it adds the
 * coin bonus to racePoints and keeps the higher of that and the stored best for the current
 * difficulty. It then saves. dataToSave ensures this happens only once.
 */
using UnityEngine;

public class SummaryScreenMgr : MonoBehaviour 
{
	
	public int PointsforCoin = 1000;
	
	public TextMesh PointsLabel;
	public TextMesh CoinsLabel;
	public bool IsAnimationPlaying;
	
	public float changingSpeed = 5.0f;
	
	private float coinsShown = 0.0f;
	
	private bool dataToSave = true;
	
	public float delay = 0.5f;
	
	private void Start()
	{
		UserData.Load();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		PointsLabel.text = UserData.racePoints.ToString();
		coinsShown = 0.0f;
		CoinsLabel.text = "0";
		Debug.Log ("MenuCoins" + UserData.raceCoins);
	}
	
	private void Update()
	{
		IsAnimationPlaying = animation.isPlaying;
		
		if (!animation.isPlaying && dataToSave)
		{
			delay -= Time.deltaTime;
			
			if (delay > 0.0f)
			{
				return;
			}
			
			// Lerp from x to x+10 by t adds 10·t, so the count rises by about 10·changingSpeed per
			// second (50 at the default 5). It is then capped at raceCoins.
			coinsShown = Mathf.Lerp(coinsShown, coinsShown + 10.0f, Time.deltaTime * changingSpeed);
			coinsShown = Mathf.Min (coinsShown, UserData.raceCoins);
			
			CoinsLabel.text = ((int)coinsShown).ToString();
			PointsLabel.text = (UserData.racePoints + (int)coinsShown * PointsforCoin).ToString();
			
			// The cap lets the int cast reach raceCoins exactly. With raceCoins 0, this is true on
			// the first frame after the delay.
			if ((int)coinsShown == UserData.raceCoins)
			{
				dataToSave = false;
				UserData.racePoints += (int)coinsShown * PointsforCoin;
				if ( UserData.difficultyLevel == 0 ) {
					UserData.globalPoints_0 = Mathf.Max (UserData.globalPoints_0, UserData.racePoints);
					Debug.Log ("difficulty level 0: " + UserData.globalPoints_0);
				}
				else if ( UserData.difficultyLevel == 1 ) {
					UserData.globalPoints_1 = Mathf.Max (UserData.globalPoints_1, UserData.racePoints);
					Debug.Log ("difficulty level 1: " + UserData.globalPoints_1);
				}
				UserData.Save();
			}

		}
	}
	
	
}
