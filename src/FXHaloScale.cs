/*
 * Keeps the particle start size proportional to baseTransform's x scale: with an original size of
 * 2 and a scale of 1.5 it becomes 3.
 */
using UnityEngine;

public class FXHaloScale : MonoBehaviour 
{
	public Transform baseTransform;

	private ParticleSystem mParticleSystem;

	private float originSize;

	void Start () 
	{
		mParticleSystem = GetComponent<ParticleSystem>();
		originSize = mParticleSystem.startSize;
	}
	
	void Update () 
	{
		if (mParticleSystem.startSize != originSize * baseTransform.localScale.x)
		{
			mParticleSystem.startSize = originSize * baseTransform.localScale.x;
		}
	}
}
