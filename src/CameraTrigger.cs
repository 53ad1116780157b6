/*
 * When an object named Player enters this trigger, moves the main camera's SmoothFollow lower if
 * EnterTrigger is set, and higher otherwise.
 */
using UnityEngine;

public class CameraTrigger : MonoBehaviour 
{
	public bool EnterTrigger;
	
	private void Start ()
	{
	
	}
	
	private void Update ()
	{
	
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.name != "Player")
		{
			return;
		}
		
		Debug.Log ("Collision");
		
		if (EnterTrigger)
		{
			Camera.main.GetComponent<SmoothFollow>().MoveLower();
		}
		else
		{
			Camera.main.GetComponent<SmoothFollow>().MoveHigher();
		}
	}
}
