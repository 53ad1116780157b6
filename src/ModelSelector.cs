/*
 * A menu button holding a models array and an EAnimsType value; its OnTouch override does nothing.
 */
using UnityEngine;

public class ModelSelector : MenuButton
{
	public GameObject[] models;
	public EAnimsType changeDirectory;
	
	public override void OnTouch()
	{
	}
}
