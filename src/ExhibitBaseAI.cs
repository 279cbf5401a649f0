/*
 * Base for exhibit behaviours; Init takes one ID and does nothing here.
 */
using UnityEngine;

public class ExhibitBaseAI : MonoBehaviour 
{
	public virtual void Init(int nParamId)
	{
		
	}
}
