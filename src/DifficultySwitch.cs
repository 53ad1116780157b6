/*
 * Toggles the stored difficulty between 0 (Basic) and 1 (Expert). Each change, including the first
 * sync in Start, updates the info text and saves UserData.
 */
using UnityEngine;

public class DifficultySwitch : MenuButton
{
	private bool isHard;
	
	public Material OnMaterial;
	public Material OffMaterial;
	public TextMesh infoText;
		
	private void Start()
	{
		UserData.Load();
		// Any stored level other than 1 starts as Basic, and Swap then rewrites it to 0.
		isHard = UserData.difficultyLevel == 1;
		Swap (isHard);
	}
	
	private void Update()
	{
	
	}
	
	public override void OnTouch()
	{
		if (isHard) {
			isHard = false;
		} else {
			isHard = true;
		}
			
		Swap (isHard);
	}
	
	private void Swap(bool turnOn)
	{
		if ( turnOn ) {
			UserData.difficultyLevel = 1;
			infoText.text = "Game Mode: Expert";
		}
		else {
			UserData.difficultyLevel = 0;
			infoText.text = "Game Mode: Basic";
		}
		
		UserData.Save();
	}
}
