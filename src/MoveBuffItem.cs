/*
 * Moves its parent object as a floating buff pickup: x advances at xSpeed1 while y bobs on a sine
 * wave around the starting height. Once the pickup is more than generationX2 ahead of the player,
 * it switches to xSpeed2 for good. If it then falls over 5 units behind the player, it is
 * destroyed with an effect. Touching it grants buffID to the player, plays the same effect and
 * removes the pickup.
 */
using UnityEngine;

public class MoveBuffItem : MonoBehaviour {
	public int buffID;
    public float xSpeed1;
	public float xSpeed2;
	public float startTime;
	public float startY;
	public float startX;
	public float yFloat = 1f;
	public float ySpeed = 1f;
	public float generationX2 ;
	public int destroyEffectId;

	private bool catchUped =false;
	private Vector3 effectPos;

	// Use this for initialization
	void Start () {
		// Captures the start height and time, so the sine begins at phase 0 at the parent's
		// starting y.
		startY = transform.parent.position.y;
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

		// Outside the run state the pickup freezes in place, although the sine phase keeps
		// advancing with Time.time.
		if(GameManager.self.state != GameState.run)
			return;
		Vector3 item1pos = transform.parent.position;
		if(item1pos.x > GameManager.self.curPlayer.transform.position.x + generationX2)
		{
			// catchUped is never reset, so the switch to xSpeed2 is one-way.
			catchUped = true;
		}
		MoveSin();

		if(catchUped)
		{
			Vector3 item1pos1 = transform.parent.position;
			if(item1pos1.x < GameManager.self.curPlayer.transform.position.x -5)
			{
				Destroy(transform.parent.gameObject);
				// The position is stored for LoadCollidEffect because the parent is already
				// scheduled for destruction.
				effectPos = transform.position;
				ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[destroyEffectId].effectName , "Particle/icon" , LoadCollidEffect) ;
			}
		}
	}

	void MoveSin(){
		if(!catchUped){
			// Sets y to startY + yFloat·sin((t − startTime)·ySpeed). With the defaults of 1, the
			// pickup swings ±1 around startY with a period of about 6.28 s.
			transform.parent.position = new Vector3(transform.parent.position.x+xSpeed1*Time.deltaTime,startY+yFloat*Mathf.Sin((Time.time-startTime)*ySpeed),transform.parent.position.z);
		}else{
			transform.parent.position = new Vector3(transform.parent.position.x+xSpeed2*Time.deltaTime,startY+yFloat*Mathf.Sin((Time.time-startTime)*ySpeed),transform.parent.position.z);
		}
	}
	void OnTriggerEnter(Collider collision)
   {
        // The RunBuffManager is looked up in the player's children on every touch, and the effect
        // is requested before the pickup is destroyed.
        GameManager.self.curPlayer.transform.GetComponentInChildren<RunBuffManager>().AddBuff(buffID,null,1);
		effectPos = transform.position;
		ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[destroyEffectId].effectName , "Particle/icon" , LoadCollidEffect) ;
		Destroy(transform.parent.gameObject);
		MyScene.self.moveBuffs.Remove(this.gameObject);
	}
	void LoadCollidEffect(UnityEngine.Object asset , object arg){
		GameObject itemToObj = (GameObject)(Instantiate(asset));
		// Uses the position stored when the request was made; the transform may be gone by now.
		itemToObj.transform.position = effectPos;
		itemToObj.SetActive(true);

		// The effect clone removes itself 2 seconds after it appears.
		Destroy(itemToObj, 2);
	}
}
