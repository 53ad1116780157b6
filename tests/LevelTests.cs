/*
 * Exercises level-side scripts on the shared SceneTest fixture: saved user data and its change
 * event, the end-of-race summary, the bonus clip, the follow camera's triggers and a robot part's
 * collision reports. Each test builds its objects by hand, then advances the scene with Run, which
 * calls MenuScene.Frame once per MenuScene.Step until the given seconds are used up. Trigger
 * contacts are delivered with SendMessage rather than by physics. The tests then check labels,
 * transforms, saved prefs and event counts.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void UserDataSavesLoadsResetsAndTellsOfChanges()
	{
		int changes = 0;
		// By the end of Reset this handler has run twice; after ResetEvent a further Save no
		// longer reaches it, so the count stays at 2.
		UserData.OnDataChange += () => changes++;
		UserData.coins = 9;
		UserData.Level2unLocked = 1;
		UserData.selectedCharacter = 2;
		UserData.Save();
		UserData.coins = 0;
		UserData.Load();
		Assert.Equal(9, UserData.coins);
		Assert.Equal(1, UserData.getIntByName("Level2unLocked"));
		// The saved selection 2 survives the round trip but is not owned, while after Reset the
		// selection counts as owned.
		Assert.False(UserData.IsCharacterOwned());
		UserData.Reset();
		Assert.Equal((1, 0, 0, 0, 1f, 1f, ""), (UserData.Level1unLocked, UserData.Level2unLocked, UserData.coins, UserData.difficultyLevel, UserData.SFXVolume, UserData.BGSVolume, UserData.playerName));
		Assert.True(UserData.IsCharacterOwned());
		Assert.Equal(2, changes);
		UserData.ResetEvent();
		UserData.Save();
		Assert.Equal(2, changes);
	}

	[Fact]
	public void SummaryCountsCoinsIntoPointsAndKeepsTheBestScoreOnce()
	{
		UserData.racePoints = 100;
		UserData.raceCoins = 3;
		UserData.globalPoints_0 = 50;
		UserData.Save();
		int saves = 0;
		UserData.OnDataChange += () => saves++;
		GameObject screen = new GameObject("Summary");
		// The Show clip lasts one second: coins still read 0 after 1.2 s and are fully counted by
		// 2.2 s.
		screen.AddComponent<Animation>().AddClip(new AnimationClip { length = 1 }, "Show");
		screen.animation.Play();
		SummaryScreenMgr summary = screen.AddComponent<SummaryScreenMgr>();
		summary.PointsLabel = screen.AddComponent<TextMesh>();
		summary.CoinsLabel = new GameObject("Coins").AddComponent<TextMesh>();
		Run(1.2f);
		Assert.Equal("0", summary.CoinsLabel.text);
		Run(1);
		// Worked total: 100 race points plus 3 coins give 3100, so each coin adds 1000 points.
		Assert.Equal(("3", "3100"), (summary.CoinsLabel.text, summary.PointsLabel.text));
		// 3100 beats the stored best of 50 for difficulty 0 and replaces it; saves stays at 1
		// although the summary updates over many frames.
		Assert.Equal(3100, PlayerPrefs.GetInt("globalPoints_0"));
		Assert.Equal(1, saves);
	}

	[Fact]
	public void BonusClipResumesWhereTheLastSceneLeftIt()
	{
		// The clip plays for a second, then the scene is cleared; the new controller's clip is
		// near 1 s after one step, so the position must be held outside the cleared objects.
		Bonus().Play("Take 001");
		Run(1);
		Engine.Clear();
		Animation clip = Bonus();
		Run(MenuScene.Step);
		Assert.InRange(clip["Take 001"].time, 0.9f, 1f);
	}

	static Animation Bonus()
	{
		GameObject level = new GameObject("Bonus");
		level.AddComponent<Animation>().AddClip(new AnimationClip { length = 10 }, "Take 001");
		level.AddComponent<BonusLevelController>();
		return level.animation;
	}

	[Fact]
	public void OnlyPlayerMovesCameraLowerOnEnterTriggerAndHigherOnOther()
	{
		GameObject player = new GameObject("Player");
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		camera.gameObject.AddComponent<SmoothFollow>().target = player.transform;
		GameObject lower = new GameObject("Lower");
		lower.AddComponent<CameraTrigger>().EnterTrigger = true;
		GameObject higher = new GameObject("Higher");
		higher.AddComponent<CameraTrigger>();
		// With no trigger hit, the camera settles at height 5 within five seconds. A non-player
		// collider leaves it there. The player entering the lower trigger drops it to 2, and
		// entering the other trigger raises it back to 5.
		Run(5);
		Assert.Equal(5, camera.transform.position.y, 1);
		lower.SendMessage("OnTriggerEnter", new GameObject("Ball").AddComponent<BoxCollider>());
		Run(5);
		Assert.Equal(5, camera.transform.position.y, 1);
		lower.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
		Run(5);
		Assert.Equal(2, camera.transform.position.y, 1);
		higher.SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
		Run(5);
		Assert.Equal(5, camera.transform.position.y, 1);
	}

	[Fact]
	public void PartTellsTheRootAndClearsAfterContactEnds()
	{
		GameObject root = new GameObject("Robot");
		CharacterCollision character = root.AddComponent<CharacterCollision>();
		GameObject arm = new GameObject("Arm");
		arm.transform.parent = root.transform;
		PartCollision part = arm.AddComponent<PartCollision>();
		Run(MenuScene.Step);
		arm.SendMessage("OnTriggerEnter", new GameObject("Wall").AddComponent<BoxCollider>());
		Assert.Equal(("Arm", "Wall"), (character.LastPart, character.LastCollisionWith));
		BoxCollider floor = new GameObject("Floor").AddComponent<BoxCollider>();
		// One stay per frame for ten frames keeps the contact alive; 0.15 s without a stay then
		// clears IsColliding and sets the name to empty.
		for (int i = 0; i < 10; i++)
		{
			arm.SendMessage("OnTriggerStay", floor);
			Run(MenuScene.Step);
		}
		Assert.Equal("Floor", character.LastCollisionWith);
		Assert.Equal((true, "Floor"), (part.IsColliding, part.CollsitionWith));
		Run(0.15f);
		Assert.Equal((false, ""), (part.IsColliding, part.CollsitionWith));
	}
}
