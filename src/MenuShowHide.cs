/*
 * Shows a panel by playing its animation forward and hides it by playing the same clip backward
 * from the end. Each Show or Hide sets Shown and runs every registered action. For panels that are
 * not the main panel, it also locks the InfoBoard buttons while shown and unlocks them when
 * hidden. The Action overloads start coroutines that wait for the animation to stop before calling
 * the completion callback, which is how MenuManager.SwitchElement chains hide and show.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Menu/Show and Hide & m s")]
public class MenuShowHide : MonoBehaviour
{
	public string animationName = null;
	[HideInInspector]
	public Animation animationOwner;
	[HideInInspector]
	public bool Shown = false;
	
	public bool mainPanel;
	
	/// <summary>
	/// One callback per key, so a caller can replace or remove its own entry by name.
	/// </summary>
	public Dictionary<string, Action> onShowActions = new Dictionary<string, Action>();
	public Dictionary<string, Action> onHideActions = new Dictionary<string, Action>();
	
	private AnimationState animationState;
	/// <summary>
	/// Clip length; the reversed hide playback starts from this time.
	/// </summary>
	private float animationTime;
	
	/// <summary>
	/// animationOwner falls back to this object's Animation. If animationName has no state,
	/// animationState stays null and animationTime stays 0. It runs in Awake, before any Start,
	/// so MenuManager.Start can show the panel.
	/// </summary>
	void Awake ()
	{
		if (animationOwner == null && gameObject.animation != null)
		{
			animationOwner = gameObject.animation;
		}
		
		animationState = animationOwner[animationName];
		
		if (animationState == null)
		{
			return;
		}
		
		animationTime = animationState.length;
	}
	
	public void Show ()
	{
		// Without a clip, the panel is only flagged and its actions run, with no animation.
		if (animationOwner.GetClip(animationName) != null)
		{
			// Resetting time to 0 restarts the show from the beginning, even if a hide was partway
			// through.
			animationState.speed = 1.0f;
			animationState.time = 0;
			animationOwner.Play(animationName);
		}

		if ( !mainPanel ) {
			// Needs an InfoBoard instance with a child named Buttons; otherwise FindChild returns
			// null and this line throws.
			MenuButton[] buttonsInInfoBoard = InfoBoard.Instance.transform.FindChild("Buttons").GetComponentsInChildren<MenuButton>();
			foreach ( MenuButton mb in buttonsInInfoBoard ) {
				mb.Locked = true;
			}
		}

		Shown = true;
		
		DoOnShowActions();
	}
	
	private void DoOnShowActions()
	{
		foreach (KeyValuePair<string, Action> pair in onShowActions)
		{
			pair.Value();
		}
	}
	
	private void DoOnHideActions()
	{
		foreach (KeyValuePair<string, Action> pair in onHideActions)
		{
			pair.Value();
		}
	}

	public void Hide ()
	{
		if (animationOwner.GetClip(animationName) != null)
		{
			// A negative speed starting at the clip length plays the show animation in reverse.
			animationState.speed = -1.0f;
			animationState.time = animationTime;
			animationOwner.Play(animationName);
		}

		if ( !mainPanel ) {
			MenuButton[] buttonsInInfoBoard = InfoBoard.Instance.transform.FindChild("Buttons").GetComponentsInChildren<MenuButton>();
			foreach ( MenuButton mb in buttonsInInfoBoard ) {
				mb.Locked = false;
			}
		}
		Shown = false;
		
		DoOnHideActions();
	}
	
	public IEnumerator HideCoroutine (Action OnComplete)
	{
		Hide();
		
		// With no clip playing, IsPlaying is false at once, so OnComplete runs inside the starting
		// call without waiting a frame.
		while (animationOwner.IsPlaying(animationName))
		{
			yield return null;
		}
		
		OnComplete();
	}
	
	public IEnumerator ShowCoroutine (Action OnComplete)
	{
		Show();
		
		while (animationOwner.IsPlaying(animationName))
		{
			yield return null;
		}
		
		OnComplete();
	}
	
	public void Hide(Action OnComplete)
	{
		// The coroutine runs on this component, so deactivating or destroying its GameObject stops
		// it and OnComplete is never called.
		StartCoroutine(HideCoroutine(OnComplete));
	}
	
	public void Show(Action OnComplete)
	{
		StartCoroutine(ShowCoroutine(OnComplete));
		Debug.Log("Show");
	}
}
