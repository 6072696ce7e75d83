/*
 * While the attached ParticleSystem plays, Update copies its live particles into a buffer sized in
 * Init. Update does nothing until Init sets par, and Play relies on it too.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParMove : MonoBehaviour {
	private ParticleSystem par;
	private ParticleSystem.Particle[] arrPar;
	private int arrCount; 
	private float tempTime;
	public float speed = 10;

	public void Init () { 
		par = GetComponent<ParticleSystem>(); 
		arrPar = new ParticleSystem.Particle[par.maxParticles]; 
		tempTime = par.startLifetime;
	}
	
	// Update is called once per frame
	void Update () { 
		if (par && par.isPlaying) { 
			arrCount = par.GetParticles(arrPar);
			Debug.Log("arrPar[0].position:" + arrPar[0].position);
		} 
	}

	public void Play()
	{
		if (par.isStopped)
			par.Play(true);
	}

}
