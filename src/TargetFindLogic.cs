/*
 * Finds target GameObjects for a search shape around a source object: sphere, sector, two
 * capsule-swept rectangles, single nearest, self, or a pet's master. The shape finders collect
 * hits on the layer mask and can collapse them to their root objects. They then sort the hits by
 * distance from the current player and cut the list to _nLimitNum. Find reads the mask and limit
 * that Init set, and because TargetFindLogicManager shares the instances, those values carry over
 * between callers. The shape finders return null, not an empty array, when nothing qualifies.
 */
using System.Collections.Generic;
using UnityEngine;


/*使用矩形，杀伤区域的1/2宽度
               ###### 
             ########## 
            ############
            #############            
  camera ->  ########### 
            #############
            ############               
             ##########
               #####    使用半圆杀伤区域的宽度
*/ 

// 目标查找逻辑
public class TargetFindLogicBase
{
	/// <summary>
	/// Numeric TargetFindType that this finder is registered under, set by each constructor.
	/// </summary>
	public int _LogicID;
	public int _LayerMask;
	/// <summary>
	/// Maximum number of targets the shape finders return; longer results are cut to exactly this
	/// many.
	/// </summary>
	public int _nLimitNum;

	public TargetFindLogicBase()
	{

	}

	/// <summary>
	/// Sets the layer mask passed to the physics queries and the result cap read by the next Find.
	/// </summary>
	public void Init(int nLayer,int nLimitNum)
	{
		_LayerMask = nLayer;
		_nLimitNum = nLimitNum;
	}

	/// <summary>
	/// The base returns null and each subclass overrides it. The rectangle finders reuse the two
	/// float parameters as length and width.
	/// </summary>
	public virtual GameObject[] Find(GameObject obj,float nDist,float nFanDegree,bool root = true)
	{
		return null;
	}

	protected int  Compare(GameObject A,GameObject B)
	{
		// Distances are scaled by 100 and truncated to int so the comparer can return a
		// difference. For example, 1.234 and 1.239 both become 123 and compare as equal.
		int distA = (int)(100* Mathf.Abs(Vector3.Distance(A.transform.position,GameManager.self.curPlayer.transform.position)));
		int distB = (int)(100* Mathf.Abs(Vector3.Distance(B.transform.position,GameManager.self.curPlayer.transform.position)));

		return distA - distB;
	}
	
}

// 单体（只有1个值）
public class TFLogic_Single:TargetFindLogicBase
{
	public TFLogic_Single()
	{
		_LogicID = (int)TargetFindType.Type_Single;
	}

	public override GameObject[] Find(GameObject obj,float nDist,float nFanDegree,bool root = true)
	{
		// Delegates to the shared sphere finder with radius 1 and ignores nDist and nFanDegree.
		// Passing this finder's mask and limit overwrites the sphere finder's settings for later
		// callers too.
		TargetFindLogicBase _LogicSphere= TargetFindLogicManager.Instance ().GetLogicByID ((int)TargetFindType.Type_Sphere);
		_LogicSphere.Init (_LayerMask, _nLimitNum);
		return _LogicSphere.Find (obj, 1f, 0f, true);
	}
}

// 追溯主人（只有一个值）
public class TFLogic_Master: TargetFindLogicBase
{
	public TFLogic_Master()
	{
		_LogicID = (int)TargetFindType.Type_TraceMaster;
		}
		
		public override GameObject[] Find(GameObject obj,float nDist,float nFanDegree,bool root = true)
		{
			GameObject[] targetObj = new GameObject[1];
		
		// Returns the pet's master. With no Pet above obj, it falls back to the nearest
		// RunPlayerController ancestor, and then to obj itself.
		Pet _pet = obj.GetComponentInParent<Pet> ();
		if (_pet == null) 
		{
			Debug.LogWarning("<color=red>[Warning]</color>---找不到Pet，返回:" + obj.name);
			RunPlayerController _player = obj.GetComponentInParent<RunPlayerController>();
			targetObj[0] = (_player!=null ? _player.gameObject :obj);
		} 
		else 
		{
			targetObj[0] = _pet.CtrlMaster.gameObject;
		}
		return targetObj;
	}
}

// 查找自己 以及 队伍中的当前玩家
public class TFLogic_Self: TargetFindLogicBase
{
	public TFLogic_Self()
	{
		_LogicID = (int)TargetFindType.Type_Self;

	}

	public override GameObject[] Find(GameObject obj,float nDist,float nFanDegree,bool root = true)
	{
		GameObject[] targetObj = new GameObject[1];
		// A player source maps to its team's current player: the PvP team for PvP AI, the
		// single-player team otherwise. Any other source returns itself.
		RunPlayerController  _player = obj.GetComponentInParent<RunPlayerController> ();
		if(_player!=null)
		{
			//判断是否是PVP
			//如果是PVP并且是机器人
			if(_player.isPVPAI)
			{
				targetObj[0] = PvPManager.Instance.PlayerTeam.curPlayer.gameObject;
			}
			//不然就是单机的
			else
			targetObj[0] = GameManager.Instance.playerTeam.curPlayer.gameObject;
		}
		else
		{
			targetObj[0] = obj;
		}

	return targetObj;
	}
}

// 扇形
public class TFLogic_Sector:TargetFindLogicBase
{
	public TFLogic_Sector()
	{
		_LogicID = (int)TargetFindType.Type_Sector;
	}


	// Y:表示的是角度的一半
	// Dist:半径
	public override GameObject[] Find(GameObject obj,float nDist ,float nFanDegree,bool root = true)
	{

		 
			int linShi = _LayerMask;	
		
		// Candidates are the colliders within nDist; the angle test then filters them by
		// direction.
		Collider[] _cols  = Physics.OverlapSphere(obj.transform.position, nDist,linShi);
		// No colliders, or none inside the angle, gives null.
		if(_cols.Length >0)
		{	
		
		List<GameObject> CapsuleObj = new List<GameObject>();
		List<GameObject> Targets = new List<GameObject>();
			
		for(int i=0;i<_cols.Length;i++)
		{
			// 90 minus the Asin of the normalised dot product, in degrees, gives the angle from
			// forward in [0, 180]. A collider at obj's exact position divides by
			// zero and yields NaN, which fails both comparisons.
			float nDot = 90f - Mathf.Rad2Deg * Mathf.Asin(Vector3.Dot(_cols[i].transform.position - obj.transform.position,obj.transform.TransformDirection(Vector3.forward))/((_cols[i].transform.position-obj.transform.position).magnitude*obj.transform.TransformDirection(Vector3.forward).magnitude));

		   			 // nFanDegree acts as the half angle: with 30, a target 20 degrees off forward
		   			 // passes and one at 40 fails. The second test can only pass when nFanDegree
		   			 // is above 180.
		   			 if(nDot<nFanDegree||nDot>360-nFanDegree)
		   			 {		
						// With root set, several colliders on one object count once, as their
						// shared root. Without it, each collider's own object is added, so an
						// object with several colliders can appear more than once.
						if(root == true)
						{
				   			 if(!Targets.Contains(_cols[i].transform.root.gameObject))
				   			 {
				   			 	Targets.Add(_cols[i].transform.root.gameObject);
				   			 	CapsuleObj.Add(_cols[i].transform.root.gameObject);
				   			 }
						}
						else
						{
						 	CapsuleObj.Add(_cols[i].transform.gameObject);
						}
		   			 }
		}
		
		if (CapsuleObj.Count > 0)
		{
				GameObject []arrayOfStrings = CapsuleObj.ToArray();
		
				// Sorts nearest to the current player first, not nearest to obj.
				System.Array.Sort(arrayOfStrings, Compare);

				// With a limit of 3, five hits keep the 3 nearest; with exactly 3 hits, the copy
				// branch still returns all 3.
				if (arrayOfStrings.Length < _nLimitNum)
					return arrayOfStrings;
				else
				{
					GameObject[] arrayLimit = new GameObject[_nLimitNum];

					System.Array.Copy(arrayOfStrings,arrayLimit,_nLimitNum); 

					return arrayLimit;
				}
		}
		else
			return null;
		}
		else
		return null;
	
	}

	}

// 球形
public class TFLogic_Sphere: TargetFindLogicBase
{
	public TFLogic_Sphere()
	{
		_LogicID = (int)TargetFindType.Type_Sphere;
	}
	// 以中心点为主
	public override GameObject[] Find(GameObject obj,float nDist ,float nFanDegree,bool root = true)
	{
		int linShi = _LayerMask;
		Collider[] collider;
		
		List<GameObject> _TargetsList  = new List<GameObject>();
		
		// Every collider in range qualifies; nFanDegree is not used.
		collider = Physics.OverlapSphere(obj.transform.position, nDist,linShi);
		if(collider.Length>0)
		{
			List<GameObject> CapsuleObj = new List<GameObject>();
			for(int i=0;i<collider.Length;i++)
			{	
				
				if(root == true)
				{
					if(!_TargetsList.Contains(collider[i].transform.root.gameObject))
					{
						_TargetsList.Add(collider[i].transform.root.gameObject);
						CapsuleObj.Add(collider[i].transform.root.gameObject);
					}
				}
				else
				{
					CapsuleObj.Add(collider[i].transform.gameObject);
				}
			}	
			if (CapsuleObj.Count > 0)
			{
					GameObject []arrayOfStrings =CapsuleObj.ToArray() ;		
					System.Array.Sort(arrayOfStrings, Compare);

					if (arrayOfStrings.Length < _nLimitNum)
						return arrayOfStrings;
					else
					{
						GameObject[] arrayLimit = new GameObject[_nLimitNum];
						System.Array.Copy(arrayOfStrings,arrayLimit,_nLimitNum); 
						return arrayLimit;
					}

			}
			else
				return null;
		}
		else
		return null;
	}

}

// 矩形
public class TFLogic_Rectangle:TargetFindLogicBase
{
	public TFLogic_Rectangle()
	{
		_LogicID = (int)TargetFindType.Type_Rectangle;
	}

	public override GameObject[] Find(GameObject obj,float x ,float y,bool root = true)
	{

				// Logs every call and every hit to the Unity console.
				Debug.Log("<color=cyan>矩形检测"+obj+" Dir: "+obj.transform.TransformDirection (Vector3.forward)+"</color>");
				
				List<GameObject> CapsuleObj = new List<GameObject>();
				List<GameObject> Targets = new List<GameObject>();
		
		int linShi = _LayerMask;
			
			Vector3 vDir = obj.transform.TransformDirection (Vector3.forward);
			RaycastHit[] hits;
			
			Vector3 vPostion = obj.transform.position;
			// Sweeps a capsule of radius y/2 along forward for distance x. The capsule axis runs
			// along world Z from z-2 to z+2. The start shifts back on X only, by half of x times
			// forward's X component, so an object facing +X with x = 10 starts the sweep 5 units
			// behind itself.
			hits = Physics.CapsuleCastAll(
			// start
			new Vector3(vPostion.x - x / 2.0f * vDir.x, obj.transform.position.y, obj.transform.position.z - 2f),
			//end
			new Vector3(obj.transform.position.x - x / 2.0f * vDir.x, obj.transform.position.y, obj.transform.position.z + 2f),
			//radius
			y / 2.0f,
			//dir
			obj.transform.TransformDirection (Vector3.forward),
			//distance
			x,
			linShi);


			// The debug draw uses the same capsule ends and radius as the cast, so the drawn shape
			// matches the query.
			if(DebugDrawArea.instance!=null)
			{
				DebugDrawArea.instance.PushDraw(DrawAreaType.CapsuleCast, 
				                                ToolsUseful.Hash(
				                                  "pt1"
				                                  ,	new Vector3(obj.transform.position.x - x / 2.0f * vDir.x, obj.transform.position.y, obj.transform.position.z - 2f)
				                                  ,"pt2"
				                                  ,	new Vector3(obj.transform.position.x - x / 2.0f * vDir.x, obj.transform.position.y, obj.transform.position.z + 2f)
				                                  ,"fR"
				                                  ,	y / 2.0f
				                                  ,"dir"
				                                  ,	obj.transform.TransformDirection (Vector3.forward)
				                                  ,"fScaleDir"
				                                  ,	100f
				                                  ));
			}

			if(hits.Length>0)
			{
				for (int i=0;i<hits.Length;i++)
				{
					Debug.Log("<color=cyan>"+hits[i].transform.gameObject.name+"</color>");

					if(root == true)
					{
						if(!Targets.Contains(hits[i].transform.root.gameObject))
						{
							Targets.Add(hits[i].transform.root.gameObject);
							CapsuleObj.Add(hits[i].transform.root.gameObject);
						}
					}
					else
					{
						CapsuleObj.Add(hits[i].transform.gameObject);
					}

				}

				if (CapsuleObj.Count > 0)
				{
					GameObject []arrayOfStrings =CapsuleObj.ToArray() ;			
					System.Array.Sort(arrayOfStrings, Compare);

					if (arrayOfStrings.Length < _nLimitNum)
						return arrayOfStrings;
					else
					{
						GameObject[] arrayLimit = new GameObject[_nLimitNum];
						System.Array.Copy(arrayOfStrings,arrayLimit,_nLimitNum); 
						return arrayLimit;
					}

				}
				else
					return null;
			}
			return null;

	
	}
}

// 线性矩形
public class TFLogic_LineRectangle:TargetFindLogicBase
{
	public TFLogic_LineRectangle()
	{
		_LogicID = (int)TargetFindType.Type_LineRectangle;
	}

	/// <summary>
	/// x is the forward sweep length and y is the capsule diameter.
	/// </summary>
	public override GameObject[] Find(GameObject obj,float x ,float y,bool root = true)
	{
		
		List<GameObject> CapsuleObj = new List<GameObject>();
		
		List<GameObject> Targets = new List<GameObject>();
		int linShi = _LayerMask;
		
		RaycastHit[] hits;

				// Same sweep as the rectangle finder, but it starts at obj's own X, so the capsule
				// begins centred on obj and reaches x units forward with radius y/2.
				hits = Physics.CapsuleCastAll(
				// height
				 new 	Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z - 2f),
				
				
				new 	Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z + 2f), 
				//radius
				y / 2.0f,
				//dir
				obj.transform.TransformDirection (Vector3.forward),
				//distance
				x,
				
				linShi);

				// The shape is drawn only when a DebugDrawArea instance exists; the query runs
				// either way.
				if(DebugDrawArea.instance!=null)
				{
					DebugDrawArea.instance.PushDraw(DrawAreaType.CapsuleCast, 
				                                ToolsUseful.Hash(
				                                  	"pt1"
				                                  ,	new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z - 2f)
				                                  ,"pt2"
				                                  ,	new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z + 2f)
				                                  ,"fR"
				                                  ,	y / 2.0f
				                                  ,"dir"
				                                  ,	obj.transform.TransformDirection (Vector3.forward)
				                                  ,"fScaleDir"
				                                  ,	100f
				                                  ));
				}

			if(hits.Length>0)
			{
				
				for (int i=0;i<hits.Length;i++)
				{
					if(root == true)
					{
						if(!Targets.Contains(hits[i].transform.root.gameObject))
						{
							Targets.Add(hits[i].transform.root.gameObject);
							CapsuleObj.Add(hits[i].transform.root.gameObject);
						}
					}
					else
					{
						CapsuleObj.Add(hits[i].transform.gameObject);
					}
				}
				// Results go through the same root collapse, sort by distance to the current
				// player and limit as the other shape finders.
				if(CapsuleObj.Count>0)
				{
					
					GameObject []arrayOfStrings =CapsuleObj.ToArray() ;
			
					System.Array.Sort(arrayOfStrings, Compare);
				if (arrayOfStrings.Length < _nLimitNum)
					return arrayOfStrings;
					else
					{
						GameObject[] arrayLimit = new GameObject[_nLimitNum];
						System.Array.Copy(arrayOfStrings,arrayLimit,_nLimitNum); 
						return arrayLimit;
					}
				}
				else
				return  null;
			}
			else
			return  null;

	}
}
