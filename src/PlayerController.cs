using UnityEngine;

#region COLLISIONS
// A DATA STRUCTURE FOR CAPTURING INPUT DATA
public struct InputSnapshot
{
	/// <summary>
	/// Movement intent for one frame.
	/// </summary>
	public Vector3 MoveInput;
	public Vector2 MouseInput;
	public bool JumpInput;
}
// A DATA STRUCTURE FOR CAPTURING INPUT DATA
public struct PlayerInput
{
	public Vector3 MoveInput;
}
/**************************************************************************************

	SUPERCOLLISION - This data structure stores the data of a single collision
						result, together with the sphere that found it and
						its SuperCollisionType.

**************************************************************************************/
public struct SuperCollision
{
	/// <summary>
	/// Lets a result be traced back to the sphere that produced it.
	/// </summary>
	public CollisionSphere collisionSphere;						// A reference to the collision sphere that generated this result
	public SuperCollisionType superCollisionType;		// The type of surface that was hit

	// DATA ABOUT WHAT WAS HIT GET STORED HERE...
	public GameObject gameObject;				// A reference to the object that was hit
	public Vector3 point;						// The exact point on the object's collider that was hit
	public Vector3 normal;						// The direction of the surface that was hit
}

#endregion
