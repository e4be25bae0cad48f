/*
 * Singleton holding vehicle ground-mark renderers and ground particle emitters; Reset clears the
 * marks of each listed renderer and leaves the emitters untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using VehiclePhysics;

public class VFXSystem : MonoBehaviourSingleton<VFXSystem>
{
	public List<VPGroundMarksRenderer> vpGroundMarksRenderers;
	public List<VPGroundParticleEmitter> vpGroundParticleEmitters;

	public void Reset()
	{
		vpGroundMarksRenderers.ForEach(rend =>
		{
			rend.Clear();
		});
	}
}
