/*
 * A collectible that moves in two stages. In stage one, type 2 slerps to targetPTrans over
 * flyTime, and any other type rises 2 units or until near the top of the screen. In stage two it
 * homes in on the player's hitposition child, speeding up as it goes. When an overlap sphere on
 * the Player layer finds the player, it plays the collide effect and destroys itself. Type 1 then
 * counts an award and raises the reward event.
 */
using UnityEngine;

public class TreasureContainer : MonoBehaviour {
	public int myType=1;//1:宝箱，2被弹出的物品
	private float speedX;
	public float target1Y;
	private float speed=2;//上升速度
	public	float flySpeed=2;//飞行速度
	private float flyAccleration=1;//1标准的加速度
	private float fly2Accleration=15;//飞行加速度
	private float flyTime=0.7f;
	public Vector3 flyDir;//飞行方向
	private float _move2StartTime=0.68f;//第二段开始飞时间
	public Transform targetPTrans;
	public int collidEffect=20;
	int layerMask;
	private Vector3 targetPosition;
	private Vector3 startPosition;
	private float distance;
	private float flyStartTime;//飞行开始的时间
	public Transform target2;
	private bool move1End=false;
	Vector3 _velocity;
	float _fTimeValue;
	void Start () {
		if(myType==2){
			targetPosition=targetPTrans.position;
		}
		// A bitmask with only the Player layer's bit set, used by the overlap check.
		layerMask = 1<<LayerMask.NameToLayer("Player");
		// Overwrites any value set in the inspector with 2 units above the start height.
		target1Y=transform.position.y+2;
		target2 = GameManager.self.curPlayer.transform.FindChild("hitposition");
		flyStartTime = Time.time;
		distance=Vector3.Distance(transform.position,targetPosition);
		startPosition=transform.position;
		_fTimeValue=0;
		checkedPlayer=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(move1End){
			MoveTo2();
		}else{	
			MoveTo1();
		}
	}

	void MoveTo1(){
		if(myType==2){
			if(Time.time<flyStartTime+flyTime){
				// Advances by deltaTime / flyTime, so the slerp factor reaches about 1 after
				// flyTime, here 0.7 s.
				_fTimeValue+=Time.deltaTime/flyTime;
				transform.position=Vector3.Slerp(startPosition,targetPosition,_fTimeValue);
			}else {
				// Because _move2StartTime, 0.68, is below flyTime, 0.7, stage two starts on the
				// first frame after the flight ends.
				if(Time.time>flyStartTime+_move2StartTime){
					move1End=true;
				}
			}
		}else{
			// Snaps to target1Y once the remaining gap is within one frame's rise, so it does not
			// overshoot.
			if(Vector3.Distance(transform.position,new Vector3(transform.position.x,target1Y,transform.position.z))<=speed*Time.deltaTime){
				transform.position=new Vector3(transform.position.x,target1Y,transform.position.z);
				move1End=true;
			}
			else{
				// Above 90% of the viewport height, stage one ends, but this frame's rise still
				// happens.
				if(Camera.main.WorldToViewportPoint (transform.position).y>0.9f){
					move1End=true;
				}
				transform.Translate(0,speed*Time.deltaTime,0);
			}
		}
	}
	bool checkedPlayer=false;
	Collider[] collider;
	void MoveTo2(){
		target2 = GameManager.self.curPlayer.transform.FindChild("hitposition");
		transform.Translate((target2.position-transform.position).normalized*flySpeed*Time.deltaTime);
		// The homing speed grows by 15 units per second each second and has no cap.
		flySpeed+=fly2Accleration*Time.deltaTime;
		if(!checkedPlayer){
			CheckPlayer();
		}
	}

	
	void CheckPlayer(){
		// The player must be within a 0.1-unit radius to count as hit.
		collider=Physics.OverlapSphere(transform.position,0.1f,layerMask);
		if(collider.Length>0){
			checkedPlayer=true;
			ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[collidEffect].effectName,"Particle/icon",LoadCollidEffect,null);
			// Destroy takes effect at the end of the frame, so the award code below still runs.
			Destroy(gameObject);
			if(myType==1){
				GameManager.self.getAwardItemNum++;
                if (GlobalDelegate.Instacne().Collect_Reward_Event != null)
                {
                    GlobalDelegate.Instacne().Collect_Reward_Event(GameManager.self.getAwardItemNum);
                }
				
			}
		}
	}
	
	void LoadCollidEffect(UnityEngine.Object asset, object arg){
		GameObject obj = (GameObject) asset;
		obj.transform.position = this.transform.position;
		obj.SetActive (true);
		Destroy (obj,2);
	}
}
