/*
 * Reports each trigger contact of this part, under the part's own name, to the CharacterCollision
 * on the root object, and records the last collider touched. IsColliding and the collider name
 * last 0.1 after the latest enter, stay or exit, and FixedUpdate then clears them. This keeps
 * short gaps between trigger callbacks from flickering the flag.
 */
using UnityEngine;

public class PartCollision : MonoBehaviour 
{
	private CharacterCollision parent;
	
	public bool IsColliding;
	public string CollsitionWith;
	
	public Vector3 CollisionPosition = Vector3.zero;
	
	private float _collisionTimer = 0.0f;
	private float collisionTime = 0.1f;
	
	private void Start ()
	{
		// Requires CharacterCollision on the root object; otherwise parent is null and the enter
		// and stay handlers throw.
		parent = transform.root.GetComponent<CharacterCollision>();
	}
	
	private void Update ()
	{
	}
	
	private void FixedUpdate()
	{
		// The countdown only runs while the timer is positive, so the clear happens once per
		// contact burst.
		if (_collisionTimer > 0.0f)
		{
			_collisionTimer -= Time.fixedDeltaTime;
		
			if (_collisionTimer <= 0.0f)
			{
				CollsitionWith = string.Empty;
				IsColliding = false;
			}
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		parent.OnPartCollisionEnter(name, other);
		CollectInfo (other);
	}
	
	private void OnTriggerStay(Collider other)
	{
		parent.OnPartCollisionStay(name, other);
		CollectInfo (other);
	}
	
	private void OnTriggerExit(Collider other)
	{
		IsColliding = false;
		CollectInfo (other);
	}
	
	private void OnCollisionEnter(Collision collision)
	{
	}
	
	private void CollectInfo(Collider other)
	{
		IsColliding = true;
		CollsitionWith = other.name;
		CollisionPosition = other.transform.position;
		_collisionTimer = collisionTime;
	}
}
