/*
 * Keeps this object at the target's position plus the offset, in LateUpdate, either snapping to it
 * or easing toward it.
 */
using UnityEngine;
    
public class FollowTarget : MonoBehaviour
{
	public Transform target;
	public bool isLerp = false; 
	public Vector3 offset = Vector3.zero;

	private void LateUpdate()
	{
		if (null != target)
		{
			if (isLerp)
			{
				// Covers a deltaTime*5 fraction of the remaining distance each frame.
				transform.position = Vector3.Lerp(transform.position, target.position + offset, Time.deltaTime * 5);
			}
			else
			{
				transform.position = target.position + offset;
			}
		}
	}
}
