using UnityEngine;  
  
public class ObjectMove : MonoBehaviour {  
	bool _startMove = false;
	
	/** move distance(x,y) */
	public Vector3 _translation = new Vector3(0,0,0);
	
	/** move distance(float) */
	public float _moveDis = 1.0f;
	
	/** move time */
	public float _moveTime = 1.0f;
	
	/** iniertia yes or no */
	public bool _hasInertia = true;
	
	/** inertia time */
	public float _inertiaParam = 0.1f;
	
	/// <summary>
	/// Only layers 9 and 14 start the move, and _startMove is never cleared here.
	/// </summary>
	void OnTriggerEnter(Collider collision) 
	{
		if(!CheckCollisionPlayer(collision.gameObject.layer)) return;
		_startMove = true;
	}
	
	/** check "role collide obj" */
	bool CheckCollisionPlayer(int Num)
	{
		switch(Num)
		{
		case 9:	
			return true;			

		case 14:				// player bullet layer
			return true;
		}
		return false;
	} 
	
	// Use this for initialization
	void Start () 
	{  		
	
	}  
	  
	// Update is called once per frame  
	void Update () 
	{  
		// Nothing runs until a matching trigger has entered.
		if(!_startMove) return;
		
		
		ObjMove();
	} 
  
  
	void ObjMove()
	{
	}
	
}
