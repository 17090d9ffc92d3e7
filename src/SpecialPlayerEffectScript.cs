/*
 * Manages a particle effect attached to this object. Start instantiates it from Resources, parents
 * it, records its emission rate and hides it. StartSpecialEffect shows it again at that rate. The
 * StopSpecialEffect coroutine sets emission to 0, waits two seconds, then hides it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SpecialPlayerEffectScript : MonoBehaviour
{
	private ParticleSystem specialParticles;
	private float specialParticleRate;
	private GameObject SpecialParticleObj;

	public virtual void Start()
	{
		// The effect is placed 0.2 units below this object and tilted -90 degrees on X.
		SpecialParticleObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("SpecialStatusParticles", typeof(GameObject)), new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z), Quaternion.Euler(new Vector3(-90, transform.rotation.y, transform.rotation.z)));
		SpecialParticleObj.transform.parent = transform;
		specialParticles = SpecialParticleObj.GetComponent<ParticleSystem>();
		// The rate is stored so StartSpecialEffect can restore it after StopSpecialEffect sets it
		// to 0.
		specialParticleRate = specialParticles.emissionRate;
		SpecialParticleObj.SetActive(false);
	}

	public virtual void StartSpecialEffect()
	{
		Debug.Log("Activate special particles");
		SpecialParticleObj.SetActive(true);
		specialParticles.emissionRate = specialParticleRate;
	}

	public virtual IEnumerator StopSpecialEffect()
	{
		if (SpecialParticleObj)
		{
			SpecialParticleObj.GetComponent<ParticleSystem>().emissionRate = 0;
		}
		yield return new WaitForSeconds(2);
		SpecialParticleObj.SetActive(false);
	}
}
