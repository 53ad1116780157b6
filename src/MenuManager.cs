/*
 * At Start, gathers every MenuElement in the scene by name and shows either the root element or
 * the one named by the static startElement. SwitchElement hides the active element, shows the next
 * one once the hide completes, and updates ActiveElement only after the show finishes. Static
 * AudioSource references, copied from inspector fields in Awake, let any script play the menu
 * sounds and set their volumes.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Menu/Manager & m m")]
public class MenuManager : SingletonBehaviour<MenuManager>
{	
	/// <summary>
	/// Keyed by GameObject name; when two objects share a name, the one enumerated later replaces
	/// the earlier one.
	/// </summary>
	private Dictionary<string, MenuElement> allElements;
	
	public MenuElement rootElement;
	
	public GameObject DynamiTexts;
	
	/// <summary>
	/// Static copies of the init fields below, assigned in Awake so the static sound methods can
	/// reach them; they stay null until a MenuManager has woken.
	/// </summary>
	public static AudioSource Click = null;
	public static AudioSource Back;
	public static AudioSource Block;
	public static AudioSource BackGround;
	
	public AudioSource initClick;
	public AudioSource initBack;
	public AudioSource initBlock;
	public AudioSource initBackGround;
	
	public bool Debug_ResetPlayerData;
	
	// static var for events transport between levels
	public static string startElement = null;
	
	/// <summary>
	/// The one text object made by SetText; the previous one is destroyed before a replacement is
	/// created.
	/// </summary>
	private static GameObject points;
	
	// actual element on display
	public static MenuButton MarkedButton { get; set; }
	public static MenuElement ActiveElement { get; set; } // NOTICE: shouldn't be set from external source
	
	/// <summary>
	/// Awake runs before any Start in the scene, so the static sources are set before other
	/// scripts' Start methods change volumes.
	/// </summary>
	private void Awake ()
	{
		Click = initClick;
		Back = initBack;
		BackGround = initBackGround;
		Block = initBlock;	
	}
	
	private void Start ()
	{
		Util.CheckIfUniqueObject(typeof(MenuManager));
			
		FindAllElements();
		ShowStartElement();
		MarkedButton = null;
	}
	
	private void Update ()
	{
	}
	
	public static void SetText(string text)
	{
		if (points != null)
		{
			Destroy(points);
		}
		
		points = GetPointsObject(Instance.transform.position);
		
		points.renderer.enabled = true;
		points.GetComponent<Points>().OnStart(text, false);	
	}
	
	/// <summary>
	/// Clones the DynamiTexts template at position under the template's parent, then restores the
	/// template's local z, so x and y come from position while depth matches the template.
	/// </summary>
	public static GameObject GetPointsObject(Vector3 position)
	{
		GameObject curPoints = Instantiate(Instance.DynamiTexts, position, Instance.DynamiTexts.transform.rotation) as GameObject; 

		curPoints.transform.parent = Instance.DynamiTexts.transform.parent;
		Vector3 newPos = curPoints.transform.localPosition;
		newPos.z = Instance.DynamiTexts.transform.localPosition.z;
		curPoints.transform.localPosition = newPos;
		
		return curPoints;
	}
	
	// start specific element
	private void ShowStartElement ()
	{
		// show from start
		if (startElement == null)
		{
			if (rootElement != null)
			{
				rootElement.menuShowHide.Show();
				ActiveElement = rootElement;
			}
		}
		else // show from scene transition
		{
			// Throws KeyNotFoundException if no element has that name. Setting previous to
			// rootElement gives the shown element the root as its back target.
			allElements[startElement].menuShowHide.Show();
			ActiveElement = allElements[startElement];
			// Cleared so a later load of this scene starts from the root again.
			startElement = null;	
			ActiveElement.previous = rootElement;
		}
	}
	
	// finds all MenuElement objects in scene, fill the list with them
	private void FindAllElements ()
	{
		MenuElement[] findAll = FindObjectsOfType(typeof(MenuElement)) as MenuElement[];
		allElements = new Dictionary<string, MenuElement>();
		
		// safety against objects with the same name
		foreach (MenuElement elem in findAll)
			if (!allElements.ContainsKey(elem.name))
				allElements.Add(elem.name, elem);
			else
				allElements[elem.name] = elem; // change to override
	}
	
	// next - next option. Back - back option
	// switch to new element
	public static void SwitchElement (MenuElement next, ESoundType type = ESoundType.EST_NEXT)
	{
		TalvemexInputManager.LockAllItemForTime(0.75f);
		
		// Recorded before the switch so MenuPrevNextElement can return to this element.
		next.previous = ActiveElement;
		
		// ActiveElement changes only in the show callback, so during both animations it still
		// refers to the element being hidden.
		ActiveElement.menuShowHide.Hide(delegate{ next.menuShowHide.Show(delegate { ActiveElement = next; } ); } );

		// Any type other than EST_NEXT, including EST_BLOCK, plays the back sound here.
		if (type == ESoundType.EST_NEXT) {
			Click.Play ();
			Back.Stop();
			Block.Stop();
		}
		else {
			Back.Play ();
			Click.Stop();
			Block.Stop();
		}
	}
	
	/// <summary>
	/// Plays the sound for the given type and stops the other two, so only one menu sound plays at
	/// a time.
	/// </summary>
	public static void playSound(ESoundType type = ESoundType.EST_NEXT)
	{
		switch (type) {
			case ESoundType.EST_NEXT:
				Click.Play ();
				Back.Stop();
				Block.Stop();
				break;
			case ESoundType.EST_BACK:
				Back.Play ();
				Click.Stop();
				Block.Stop();
				break;
			case ESoundType.EST_BLOCK:
				Block.Play();
				Click.Stop();
				Back.Stop();
				break;
		}
	}
	
	/// <summary>
	/// Sets all three effect sources to one volume; the background source is set separately by
	/// setBGSVolume.
	/// </summary>
	public static void setSFXVolume(float volume)
	{
		Click.volume = volume;
		Back.volume  = volume;
		Block.volume = volume;
	}
	
	public static void setBGSVolume(float volume)
	{
		BackGround.volume = volume;
	}
}
