/*
 * Plays a one-second particle burst with a sound, through a static Instance that Start sets to
 * this component.
 */
using UnityEngine;

public class EmitShineParticles : MonoBehaviour
{
	private static EmitShineParticles instance;

	public static EmitShineParticles Instance
	{
		get
		{
			if (instance == null)
			{
				instance = GameObject.FindObjectOfType<EmitShineParticles>();
			}
			return instance;
		}
		set{ instance=value;}
	}

	void Start ()
	{
		instance=this;
	}

	

	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().emit=true;
		GetComponent<AudioSource>().Play();
		// Leaves emission on for one second before StopEmittingParticles turns it off.
		Invoke("StopEmittingParticles",1);
	}

	void StopEmittingParticles()
	{
		GetComponent<ParticleEmitter>().emit=false;
	}
}
