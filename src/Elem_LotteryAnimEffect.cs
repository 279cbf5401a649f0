/*
 * Plays one of the Animation objects in _anims, indexed by the int value of LotterAnimEffectType,
 * after hiding them all and restarting its particles. Each coroutine ends once the clip's length
 * has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Elem_LotteryAnimEffect : MonoBehaviour
{
	public Animation[] _anims;

	private void Awake()
	{
		Reset();
	}

	public void Reset()
	{
		for(int i = 0; i < _anims.Length; ++i)
		{
			_anims[i].gameObject.SetActive(false);
		}
	}

	public IEnumerator PlayStart()
	{
		Reset();

		yield return StartCoroutine(PlayAnim(LotterAnimEffectType.start));
	}

	public IEnumerator PlayModelShow()
	{
		yield return StartCoroutine(PlayAnim(LotterAnimEffectType.model));
	}

	private IEnumerator PlayAnim(LotterAnimEffectType eType)
	{
		ToolsUseful.ReplayParticleRoot(_anims[(int)eType].transform);
		_anims[(int)eType].gameObject.SetActive(true);
		_anims[(int)eType].Play();
		// Callers that yield on PlayStart or PlayModelShow wait this long.
		yield return new WaitForSeconds(_anims[(int)eType].clip.length);
	}
}
