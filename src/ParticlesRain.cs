/*
 * On Start, caches the attached particle system and its start speed multiplier.
 */
using UnityEngine;

public class ParticlesRain : MonoBehaviour 
{
    
    private ParticleSystem ps;

	private float save;
	
	void Start () 
	{
		ps = GetComponent<ParticleSystem>();
		save = ps.main.startSpeedMultiplier;
	}

	void OnEnable() {

	}
}
