using System;
using UnityEngine;

/// <summary>
/// The rail jeep's camera mount: it follows its target at a distance, from behind or, after
/// FollowRight, from the target's right side.
/// </summary>
[Serializable]
public class DinosaurSmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 2;
	public float height = 1;
	public bool followRight;

	public virtual void FollowRight()
	{
		followRight = true;
	}

	public virtual void LateUpdate()
	{
		Vector3 side = followRight ? target.right : -target.forward;
		transform.position = target.position + side * distance + Vector3.up * height;
		transform.LookAt(target);
	}

	public virtual void Main()
	{
	}
}
