/*
 * Keeps the menu's coin and point labels in step with UserData: Start loads the data, fills the
 * labels once and then refreshes them on every OnDataChange until the board is destroyed.
 * SetRobotInfo separately labels a robot as owned, locked or for sale.
 */
using UnityEngine;

public class InfoBoard : SingletonBehaviour<InfoBoard>
{
	public TextMesh CoinsText;
	public TextMesh ShopCoinsText;
	public TextMesh PoinstText;
	public TextMesh RoboInfoText;
	public TextMesh RoboInfoCost;
	public Renderer  Background;
	
	
	private void Awake()
	{
		UserData.ResetEvent();
	}
	
	private void Start ()
	{
		UserData.Load();
		InfoChanged();
		// Removed again in OnDestroy so UserData does not call into a destroyed board.
		UserData.OnDataChange += InfoChanged;
	}
	
	private void Update ()
	{
	
	}

	void OnDestroy()
	{
		UserData.OnDataChange -= InfoChanged;
	}

	public void SetRobotInfo(bool unlocked, int price, bool isAchievement = false)
	{
		RoboInfoCost.text = string.Empty;

		// Owned takes priority over isAchievement, and in that case Background keeps whatever
		// enabled state it had.
		if (unlocked) {
			RoboInfoText.text = "Owned";
		} else if (isAchievement) {
			RoboInfoText.text = "Locked";
			Background.enabled = false;
		}
		else {
			RoboInfoCost.text = "Price: " + price;
			RoboInfoText.text = "Buy";
			Background.enabled = true;
		}
	}
	
	public void InfoChanged()
	{
		CoinsText.text = UserData.coins.ToString();
		
		// Difficulty levels other than 0 and 1 leave the points label unchanged.
		if ( UserData.difficultyLevel == 0 ) {
			PoinstText.text = UserData.globalPoints_0.ToString();
		}
		else if ( UserData.difficultyLevel == 1 ) {
			PoinstText.text = UserData.globalPoints_1.ToString();
		}
		
		ShopCoinsText.text = UserData.coins.ToString();
	}
}
