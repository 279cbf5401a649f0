/*
 * Finds a descendant transform by name and caches it per name, searching the hierarchy again when
 * a cached entry is null or its object was destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectBindPointCom : MonoBehaviour {
	Dictionary<string,Transform> _dict = new Dictionary<string, Transform>();
	
	public Transform GetPoint(string strPointName)
	{
		if(strPointName.Length == 0) return null;
		
		if(!_dict.ContainsKey(strPointName) || _dict[strPointName] == null)
		{
			Transform trf = null;
			FindPoint(transform,strPointName,out trf);
			_dict[strPointName] = trf;
		}
		
		return _dict[strPointName];
	}
	
	/// <summary>
	/// Depth-first in child order, returning the first match; the root itself is never compared.
	/// </summary>
	void FindPoint(Transform trsRoot,string strPointName,out Transform point)
	{
		point = null;
		
		Transform child = null;
		
		for(int i=0;i<trsRoot.childCount;i++)
		{
			child = trsRoot.GetChild(i);
			
			if(child.name == strPointName)
			{
				point = child;
				break;	
			}else if(child.childCount > 0)
			{
				FindPoint(child,strPointName,out point);
				
				if(point != null) break;
			}
			
			
		}
	}
	
}
