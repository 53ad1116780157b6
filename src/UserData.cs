/*
 * Keeps the player's progress and settings in static fields and moves them all at once to and from
 * PlayerPrefs. Load overwrites every field. Save writes every field, flushes to storage and only
 * then raises OnDataChange. Reset deletes every stored key, even ones not listed here, then runs
 * Load and Save.
 */
using System;
using UnityEngine;

/// <summary>
/// The saved player. Each value is kept in PlayerPrefs under its own field's name; Load gives the
/// defaults for what was never saved.
/// </summary>
public static class UserData
{
	public static string playerName = string.Empty;
	public static int coins;
	public static int racePoints;
	public static int raceCoins;
	public static int globalPoints_0;
	public static int globalPoints_1;
	public static int difficultyLevel;
	public static float SFXVolume = 1.0f;
	public static float BGSVolume = 1.0f;
	/// <summary>
	/// Level 1 counts as unlocked with value 1 unless 0 was saved. These keys are also read by name
	/// through getIntByName.
	/// </summary>
	public static int Level1unLocked = 1;
	public static int Level2unLocked;
	public static int Level3unLocked;
	public static EDeviceMode deviceMode;
	public static int selectedCharacter;
	// One bit a character, the first one owned from the start.
	public static int ownedCharacters = 1;
	
	public static event Action OnDataChange;
	
	public static void Load()
	{
		playerName = PlayerPrefs.GetString("playerName", string.Empty);
		coins = PlayerPrefs.GetInt("coins", 0);
		racePoints = PlayerPrefs.GetInt("racePoints", 0);
		raceCoins = PlayerPrefs.GetInt("raceCoins", 0);
		globalPoints_0 = PlayerPrefs.GetInt("globalPoints_0", 0);
		globalPoints_1 = PlayerPrefs.GetInt("globalPoints_1", 0);
		difficultyLevel = PlayerPrefs.GetInt("difficultyLevel", 0);
		SFXVolume = PlayerPrefs.GetFloat("SFXVolume", 1.0f);
		BGSVolume = PlayerPrefs.GetFloat("BGSVolume", 1.0f);
		Level1unLocked = PlayerPrefs.GetInt("Level1unLocked", 1);
		Level2unLocked = PlayerPrefs.GetInt("Level2unLocked", 0);
		Level3unLocked = PlayerPrefs.GetInt("Level3unLocked", 0);
		// Any saved int is cast unchanged, so a value other than 0 or 1 gives an unnamed
		// EDeviceMode.
		deviceMode = (EDeviceMode)PlayerPrefs.GetInt("deviceMode", 0);
		selectedCharacter = PlayerPrefs.GetInt("selectedCharacter", 0);
		ownedCharacters = PlayerPrefs.GetInt("ownedCharacters", 1);
	}
	
	public static void Save()
	{
		PlayerPrefs.SetString("playerName", playerName);
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.SetInt("racePoints", racePoints);
		PlayerPrefs.SetInt("raceCoins", raceCoins);
		PlayerPrefs.SetInt("globalPoints_0", globalPoints_0);
		PlayerPrefs.SetInt("globalPoints_1", globalPoints_1);
		PlayerPrefs.SetInt("difficultyLevel", difficultyLevel);
		PlayerPrefs.SetFloat("SFXVolume", SFXVolume);
		PlayerPrefs.SetFloat("BGSVolume", BGSVolume);
		PlayerPrefs.SetInt("Level1unLocked", Level1unLocked);
		PlayerPrefs.SetInt("Level2unLocked", Level2unLocked);
		PlayerPrefs.SetInt("Level3unLocked", Level3unLocked);
		PlayerPrefs.SetInt("deviceMode", (int)deviceMode);
		PlayerPrefs.SetInt("selectedCharacter", selectedCharacter);
		PlayerPrefs.SetInt("ownedCharacters", ownedCharacters);
		PlayerPrefs.Save();
		
		if (OnDataChange != null)
		{
			OnDataChange();
		}
	}
	
	/// <summary>
	/// Writes and saves the defaults: every saved value is dropped and read back as its default.
	/// </summary>
	public static void Reset()
	{
		PlayerPrefs.DeleteAll();
		Load();
		Save();
	}
	
	/// <summary>
	/// Drops every listener at once, so a later Save notifies no one.
	/// </summary>
	public static void ResetEvent()
	{
		OnDataChange = null;
	}
	
	public static int getIntByName(string name)
	{
		// Reads the stored value, not the field, so a field changed since the last Save isn't seen
		// here; a missing key gives 0.
		return PlayerPrefs.GetInt(name, 0);
	}
	
	public static bool IsCharacterOwned()
	{
		// Each bit marks one character. With ownedCharacters 5 (binary 101), selectedCharacter 2
		// tests 4 and is owned, while 1 tests 2 and is not. C# takes the shift count mod 32, so 32
		// tests bit 0.
		return (ownedCharacters & (1 << selectedCharacter)) != 0;
	}
}
