using UnityEngine;

/// <summary>
/// One effect to play through OneShotEffectMgr: the prefab (folder and name under Resources), where
/// to play it, and what to bind it to.
/// </summary>
public class OneShotParticleParam
{
	public string _strFolder;
	public string _strName;
	public Vector3 _vecPos = Vector3.zero;
	/// <summary>The effect follows this transform when set.</summary>
	public Transform _bindPos;
	/// <summary>Runs when the effect has played out and gone back to the pool.</summary>
	public System.Action _effectComplete;

	public OneShotParticleParam(string strFolder, string strName)
	{
		_strFolder = strFolder;
		_strName = strName;
	}
}
