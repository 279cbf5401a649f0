/*
 * Side-scrolling camera that runs each frame while the game is running. It catches up horizontally
 * with the target in speed tiers chosen by distance, and follows its height with Slerp clamped to
 * yMin..yMax. playerRoadPosition holds the height the player last stood on, and the vertical dead
 * zone playerYMin..playerYMax is rebuilt around it from offsets captured in Start. When dashing,
 * height is followed directly; in reward scenes height is not followed.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public GameObject target;					//跟随的目标
	private Transform _transform;
	public float xOffset;
	public float yOffset;
	public float yMin,yMax;
	public float playerYMax;
	float playerYMaxOffset;
	public float playerYMin;
	float playerYMinOffset;
	public float followSpeedx = 1;
	public float followUpSpeedy = 1;
	public float followDownSpeedy = 1;
	public float z;
	public float fxMax = 10;
	float playerRoadPosition = -3.9f;
	public float smothTime = 2;
	private float xVelocity;
	private float yVelocity;

	CharacterController character;
	public bool canFollow = true;
	private bool bIsPaused;
	public bool IsPaused
	{
		get
		{
			return bIsPaused;
		}
		set
		{
			bIsPaused = value;
		}
	}
	// Use this for initialization
	void Start()
	{	
		canFollow = true;
		// Start needs an object named StartPosition and GameManager.self.curPlayer; if either is
		// missing it throws.
		playerRoadPosition = GameObject.Find("StartPosition").transform.position.y;
		_transform = gameObject.transform;
		SetTarget (GameManager.self.curPlayer.gameObject);
		// The Inspector values of playerYMax and playerYMin are read as absolute heights and
		// turned into offsets from the start road height; Update then overwrites those fields each
		// frame.
		playerYMaxOffset = playerYMax - playerRoadPosition;
		playerYMinOffset = playerYMin - playerRoadPosition;
		character = GetComponent<CharacterController>();
	}
	
	public void PositionReset()
	{
		playerRoadPosition = GameObject.Find("StartPosition").transform.position.y;
		// Places the camera at the unlimited-mode start x minus 0.5 and at the start height, each
		// plus its offset, keeping z.
		transform.position = new Vector3 (UnlimitedModeMgr.Instance._tmpStartPos.x-0.5f + xOffset, GameManager.self.startPosition.position.y + yOffset, transform.position.z);
	}
	public float disParameter1;
	public float disParameter2;
	public float disParameter3;
	public float disParameter4;
	public float disParameter5;
	public float speedParameter1;
	public float speedParameter2;
	public float speedParameter3;
	public float speedParameter4;
	public float speedParameter5;
	float curTransformDis;
	void Update () 
	{
		if (target == null || IsPaused) 
		{
			return;
		}
		if(GameManager.self.state == GameState.run)
		{
			if (canFollow) {
				float playerspeedx = GameManager.self.curPlayer.curMoveSpeed;
				float myspeedx = GameManager.self.curPlayer.moveSpeed;
				float dodgespeedx = GameManager.self.curPlayer.dodgeSpeed;
				float follaspeedx;
				float desPositionX = target.transform.position.x + xOffset;
				float cameraPositionX = transform.position.x;
				float distance = 0;
				follaspeedx = 0;
				// The camera only moves forward in x; if it is level with or ahead of the target,
				// x is left unchanged.
				if(cameraPositionX < desPositionX)
				{
					distance = desPositionX - cameraPositionX;
					// The tiers are checked in order, so the thresholds are expected ascending.
					// With thresholds 1,2,3,4,5, a gap of 2.5 picks speedParameter3, and a gap of
					// 5 or more gets twice speedParameter5.
					if(distance < disParameter1)
						follaspeedx = speedParameter1;
					else if(distance < disParameter2)
						follaspeedx = speedParameter2;
					else if(distance < disParameter3)
						follaspeedx = speedParameter3;
					else if(distance < disParameter4)
						follaspeedx = speedParameter4;
					else if(distance < disParameter5)
						follaspeedx = speedParameter5;
					else
						follaspeedx = speedParameter5 + speedParameter5;
						
					// Moves at a fixed tier speed per second, so the catch-up is stepped rather
					// than eased.
					transform.Translate(new Vector3(follaspeedx, 0, 0)*Time.deltaTime);
				}
			}
			if (GameManager.self.isRewardScene) {
				return;
			}
			if (GameManager.self.curPlayer.isDash) {
				_transform.position = Vector3.Slerp(_transform.position, new Vector3 (_transform.position.x, Mathf.Clamp (target.transform.position.y + yOffset, yMin, yMax), transform.position.z), followUpSpeedy * Time.smoothDeltaTime);
			}
			else {
				// Recentres the dead zone on the latest road height.
				playerYMax = playerRoadPosition + playerYMaxOffset;
				playerYMin = playerRoadPosition + playerYMinOffset;
				// Above or below the zone, the camera follows the target's height, and a grounded
				// player sets the new road height; the up and down cases use separate speeds.
				if (target.transform.position.y > playerYMax) {
					if (target.GetComponent<RunPlayerController>().character.isGrounded) {
						playerRoadPosition = target.transform.position.y;
					}
					_transform.position = Vector3.Slerp(_transform.position, new Vector3 (_transform.position.x, Mathf.Clamp (target.transform.position.y + yOffset, yMin, yMax), transform.position.z), followUpSpeedy * Time.smoothDeltaTime);
				}
				if (target.transform.position.y < playerYMin) {
					if (target.GetComponent<RunPlayerController>().character.isGrounded) {
						playerRoadPosition = target.transform.position.y;
					}
					_transform.position = Vector3.Slerp(_transform.position, new Vector3 (_transform.position.x, Mathf.Clamp (target.transform.position.y + yOffset, yMin, yMax), transform.position.z), followDownSpeedy * Time.smoothDeltaTime);
				}
				// Inside the zone, a grounded player updates the road height, and the camera eases
				// toward the target height at the up or down speed. An airborne player leaves the
				// camera held at road height, so a jump within the zone does not move it.
				if (target.transform.position.y < playerYMax && target.transform.position.y > playerYMin) {
					if (target.GetComponent<RunPlayerController>().character.isGrounded) {
						playerRoadPosition = target.transform.position.y;
						if (_transform.position.y > target.transform.position.y + yOffset) {
							_transform.position = Vector3.Slerp(_transform.position, new Vector3 (_transform.position.x, Mathf.Clamp (target.transform.position.y + yOffset, yMin, yMax), gameObject.transform.position.z), followDownSpeedy * Time.smoothDeltaTime);
						}
						if (_transform.position.y < target.transform.position.y + yOffset) {
							_transform.position = Vector3.Slerp(_transform.position, new Vector3 (_transform.position.x, Mathf.Clamp (target.transform.position.y + yOffset, yMin, yMax), gameObject.transform.position.z), followUpSpeedy * Time.smoothDeltaTime);
						}
						
					}
					else if(!target.GetComponent<RunPlayerController>().character.isGrounded) {
						_transform.position = Vector3.Slerp(_transform.position, new Vector3 (_transform.position.x, Mathf.Clamp (playerRoadPosition + yOffset, yMin, yMax), transform.position.z), followUpSpeedy * Time.smoothDeltaTime);
					}
				} 
			}
		}
	}
	
	/// <summary>
	/// Both handlers look up the object tagged QTEBoss on every call; if none exists,
	/// FindGameObjectWithTag returns null and the call throws.
	/// </summary>
	public void ZoomInEnd()
	{
		//QTE按下时的事件处理
		GameObject.FindGameObjectWithTag("QTEBoss").GetComponent<QTEBoss>().ShowQTECamera();
	}
	
	public void ZoomOutEnd()
	{
		GameObject.FindGameObjectWithTag("QTEBoss").GetComponent<QTEBoss>().HideQTECamera();
	}

	public void SetTarget(GameObject followTarget)
	{
		target = followTarget;
	}

	void OnGUI()
	{
	}
}
