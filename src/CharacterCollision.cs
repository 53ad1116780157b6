using UnityEngine;

/// <summary>
/// On the character's root: its PartCollision parts tell it what they touch, and it keeps which part
/// last touched what.
/// </summary>
public class CharacterCollision : MonoBehaviour
{
	public string LastPart;
	public string LastCollisionWith;
	
	public void OnPartCollisionEnter(string part, Collider other)
	{
		Debug.Log(part + " hit " + other.name);
		OnPartCollisionStay(part, other);
	}
	
	public void OnPartCollisionStay(string part, Collider other)
	{
		LastPart = part;
		LastCollisionWith = other.name;
	}
}
