/*
 * Ramps a particle system's maximum emission rate up from zero by 10 per second while the
 * framerate stays acceptable.
 */
using UnityEngine;
using net.evtanex.FPSCounter;
using net.evtanex.Singleton;

/// <summary>
/// Changes the maximum particles amount at runtime.
/// </summary>
public class ParticleAmountIncreaser : MonoBehaviour
{
    private ParticleSystem particles;

    private void Start ()
	{
	    particles = GetComponent<ParticleSystem>();
	    SetEmissionRate(0);
	}
	
	private void Update ()
	{
	    // Growth pauses, without lowering the rate, below 90% of the minimum; e.g. a minimum of 20
	    // gives an 18 fps cutoff.
	    if (Singleton<FramerateCounter>.Instance.currentFrameRate < (0.90 * Singleton<net.evtanex.AutoQualityChooser.AutoQualityChooser>.Instance.settings.minAcceptableFramerate)) 
            return;
	    
	    SetEmissionRate(GetEmissionRate() + Time.deltaTime * 10);
	}
    private void SetEmissionRate(float value)
    {
        ParticleSystem.EmissionModule emission = particles.emission;
        // rate is a struct copy, so the edited value must be assigned back.
        var rate = emission.rate;
        rate.constantMax = value;
        emission.rate = rate;
    }

    private float GetEmissionRate()
    {
        return particles.emission.rate.constantMax;
    }
}
