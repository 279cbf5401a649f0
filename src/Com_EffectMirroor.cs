using UnityEngine;

/// <summary>
/// Mirrors an effect for roles that face left (PVP): the effect is flipped on x, and its particle
/// systems, which do not follow a negative scale, are turned round the y axis instead.
/// </summary>
public class Com_EffectMirroor : MonoBehaviour
{
	public void MirrorTransform()
	{
		Vector3 vecScale = transform.localScale;
		vecScale.x = -vecScale.x;
		transform.localScale = vecScale;

		ParticleSystem[] arrPs = GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < arrPs.Length; i++)
		{
			Vector3 vecEuler = arrPs[i].transform.localEulerAngles;
			vecEuler.y += 180f;
			arrPs[i].transform.localEulerAngles = vecEuler;
		}
	}
}
