/*
 * Drives one CharacterController enemy through two linked state machines: a behaviour state (idle,
 * patrol, alert, attack, hurt, dead) and a movement state (stop, move, jump, turn). Each frame
 * Update first destroys the enemy once it has left the left side of the camera view. It then runs
 * CheckState to pick the behaviour and a move target, CheckMoveState to turn the move state into a
 * speed or a rotation step, and Move to apply gravity or straight flight and hold z on the start
 * lane. A behaviour's entry work runs when myEnemyState differs from lastState. Timed transitions
 * use Invoke with the length of an animation clip.
 */
using UnityEngine;
using System.Collections.Generic;
using DataFormat;

public class EnemyCSV : MonoBehaviour
{
    public int MonsterInfoId;
    /// <summary>
    /// Built in Awake from MonsterInfoId, so the id must be set before the object wakes. It
    /// supplies speeds, ranges, timings and the gravity flag: 1 gives falling and ground probes,
    /// and any other value flies straight at moveTarget.
    /// </summary>
    public MonsterInfo myMonsterInfo;

    public RunAnimation myRunAnimation;
    public RunSkill myRunSkill;
    CharacterController character;
    Animation myAnimation;

    public Transform animRoot;

    /// <summary>
    /// Patrol overwrites only x; attack copies the player's whole position every frame.
    /// </summary>
    public Vector3 moveTarget=new Vector3();
    /// <summary>
    /// Vertical speed kept between frames for gravity enemies; cleared on each grounded frame.
    /// </summary>
    Vector3 velocity=new Vector3(0, 0, 0);
    public Vector3 movement;
    bool canJump=true;
    /// <summary>
    /// Added to velocity.y every frame; -10 with a 0.02 s frame lowers it by 0.2.
    /// </summary>
    public float gravity = -10.0f;

    public EnemyState myEnemyState;
    /// <summary>
    /// Behaviour whose entry work has already run; when it differs from myEnemyState, the new
    /// state's entry block runs once.
    /// </summary>
    public EnemyState lastState;

    public EnemyMoveState myEnemyMoveState;
    /// <summary>
    /// Move state at the end of the previous Move; TurnAround uses it to tell the first turning
    /// frame from later ones.
    /// </summary>
    public EnemyMoveState lastMoveState;
    public float curMoveSpeed;

    /// <summary>
    /// Lane z read from the StartPosition object; Move pins the enemy to it after every controller
    /// move.
    /// </summary>
    float playerZ = 0;
    bool jump;
    public bool isGrounded;
    public int isUp;
    int jumpNum;
    bool headCollider = false;
    /// <summary>
    /// Set on the first turning frame: 270 with a positive rotateSpeed for facing left, 90 with a
    /// negative one otherwise. The size of rotateSpeed must be nonzero for a turn to finish.
    /// </summary>
    public float targetAngle;
    public float rotateSpeed;
    float idleStartTime;
    float curIdleTime;
    /// <summary>
    /// Patrol reversals since the patrol began; reaching three sends the enemy back to idle.
    /// </summary>
    public int patrolNum;
    float patrolStartX;
    public float patrolTargetX;
    /// <summary>
    /// True when the enemy should face -x (yaw 270); patrol sets it from the route and
    /// CheckAttackDis from the player's side.
    /// </summary>
    public bool patrolLeft;

    /// <summary>
    /// Probe ends for CheckRoad: a linecast to frontPoint finds a wall ahead, and one to
    /// bottomPoint finds ground ahead.
    /// </summary>
    public Transform frontPoint;
    public Transform bottomPoint;
    /// <summary>
    /// When true, a gravity enemy in hurt state loses its forward speed while airborne.
    /// </summary>
    public bool canBreak;
    public float attackDis;
    public List<string> mySkillList;
    Vector3 viewPositon = new Vector3();

    void Awake()
    {
        myMonsterInfo = new MonsterInfo(MonsterInfoId);
     }

	// Use this for initialization
	void Start () {
        myRunAnimation = GetComponent<RunAnimation>();
        myRunSkill = GetComponent<RunSkill>();
        character = this.gameObject.GetComponent<CharacterController>();
        character.detectCollisions = true;
        myAnimation = GetComponent<Animation>();
        // lastState starts different from myEnemyState so that the idle entry block runs on the
        // first CheckState.
        myEnemyState = EnemyState.idle;
        lastState = EnemyState.patrol;
        myEnemyMoveState = EnemyMoveState.stop;
        lastMoveState = EnemyMoveState.stop;
        patrolStartX = transform.position.x;
        playerZ = GameObject.Find("StartPosition").transform.position.z;
        moveTarget = transform.position; 
    }

    // Update is called once per frame
	void Update () {
        // Viewport x below -0.1 means the enemy is more than a tenth of the screen width past the
        // left edge.
        viewPositon = Camera.main.WorldToViewportPoint(transform.position);
        if (viewPositon.x <= -0.1f)
        {
            Destroy(gameObject);
        }
        // After the dead entry has run, behaviour logic stops, but movement still runs so the body
        // can fall.
        if (lastState != EnemyState.dead)
        {
            CheckState();
        }
        CheckMoveState();
        Move();
	}

    void CheckState()
    {
        switch (myEnemyState)
        {
            case EnemyState.idle:
                if (lastState != EnemyState.idle)
                {
                    myEnemyMoveState = EnemyMoveState.stop;
                    // Clip names are the object name, with trailing characters of "(Clone)"
                    // trimmed, plus a state suffix.
                    myAnimation.CrossFade(this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Standby");
                    idleStartTime = Time.time;
                    // Idle lasts the standby time plus a random 0 to 3 seconds; a standby of 2
                    // gives 2 to 5 seconds before patrol.
                    curIdleTime = myMonsterInfo.standbyTime_Monster + Random.Range(0, 3f);
                    lastState = EnemyState.idle;
                }
                else
                {
                    if (Time.time - idleStartTime >= curIdleTime)
                    {
                        myEnemyState = EnemyState.patrol;
                    }
                }
                CheckPlayer();
                break;
            case EnemyState.patrol:
                if (lastState != EnemyState.patrol)
                {
                    // The integer Range(0, 2) yields 0 or 1. A 0 heads right to start + range; a 1
                    // heads left to start - range.
                    int random = Random.Range(0, 2);
                    patrolLeft = random == 0 ? false : true;
                    patrolNum = 0;
                    patrolTargetX = random == 0 ? patrolStartX + myMonsterInfo.patrolRange_Monster : patrolStartX - myMonsterInfo.patrolRange_Monster;
                    lastState = EnemyState.patrol;
                    myAnimation.CrossFade(this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Patrol");
                }
                else
                {
                    // Example with start 10, range 5 and a rightward start: the targets are 15,
                    // then 5, then 10. After that patrolNum is 3 and the enemy idles.
                    if (patrolNum >= 3)
                    {
                        myEnemyState = EnemyState.idle;
                    }
                    else
                    {
                        moveTarget.x = patrolTargetX;
                        MoveTo();
                    }
                }
                CheckPlayer();
                break;
            case EnemyState.alert:
                if (lastState != EnemyState.alert)
                {
                    lastState = EnemyState.alert;
                    myAnimation.CrossFade(this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Alert");
                    // Alert lasts one play of its clip; then AlertEnd switches to attack.
                    Invoke("AlertEnd", myAnimation[this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Alert"].length);
                }
                myEnemyMoveState = EnemyMoveState.stop;
                break;
            case EnemyState.attack:
                if (lastState != EnemyState.attack)
                {
                    lastState = EnemyState.attack;
                }
                // In gravity mode the target only sets facing and the stopping check; in flight
                // mode Move steers straight at it.
                moveTarget = GameManager.self.curPlayer.transform.position;
                CheckAttackDis();
                break;
            case EnemyState.hurt:
                if (lastState != EnemyState.hurt)
                {
                    myAnimation.CrossFade(this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Hit");
                    lastState = EnemyState.hurt;
                    // Hurt lasts one play of the Hit clip; then HurtEnd moves to dead.
                    Invoke("HurtEnd", myAnimation[this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Hit"].length);
                }
                break;
            case EnemyState.dead:
                if (lastState != EnemyState.dead)
                {
                    lastState = EnemyState.dead;
                    myAnimation.CrossFade(this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Die");
                    // Runs once, because Update stops calling CheckState after lastState becomes
                    // dead.
                    Die();
                }
                break;
        }
    }

    void AlertEnd()
    {
        myEnemyState = EnemyState.attack;
    }

    void CheckAttackDis()
    {
        // Facing is chosen from x alone; an equal x counts as left.
        if (moveTarget.x <= transform.position.x)
        {
            patrolLeft = true;
        }
        else
        {
            patrolLeft = false;
        }
        // Inside attack range the enemy turns to face the player first and attacks only once it
        // already faces them; outside the range it moves and plays Run.
        if (Mathf.Abs(Vector3.Distance(moveTarget,transform.position)) <= attackDis)
        {
            if (NeedTurn())
            {
                myEnemyMoveState = EnemyMoveState.turn;
            }
            else
            {
                myEnemyMoveState = EnemyMoveState.stop;
                myAnimation.CrossFade(this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Attack");
            }
        }
        else
        {
            MoveTo();
            myAnimation.CrossFade(this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Run");
        }
    }

    void HurtEnd()
    {
        myEnemyState = EnemyState.dead;
    }

    /// <summary>
    /// Flips direction. The first reversal targets the far end of the route and each later one the
    /// spawn x. Stopping makes the next MoveTo see NeedTurn and start a turn.
    /// </summary>
    void PatrolChangeTarget()
    {
        patrolLeft = !patrolLeft;
        if (patrolNum < 1)
        {
            patrolTargetX = !patrolLeft ? patrolStartX + myMonsterInfo.patrolRange_Monster : patrolStartX - myMonsterInfo.patrolRange_Monster;
        }
        else
        {
            patrolTargetX = patrolStartX;
        }
        patrolNum++;
        myEnemyMoveState = EnemyMoveState.stop;
    }

    bool NeedTurn()
    {
        // Yaw 90 faces +x and 270 faces -x. A turn is needed when right is wanted and yaw is above
        // 90, or left is wanted and yaw is below 270; near-equal yaws count as already facing.
        if ((!patrolLeft && transform.eulerAngles.y > 90 && !Mathf.Approximately(transform.eulerAngles.y, 90)) || (patrolLeft && transform.eulerAngles.y < 270 && !Mathf.Approximately(transform.eulerAngles.y, 270)))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void MoveTo()
    {
        if (NeedTurn())
        {
            myEnemyMoveState = EnemyMoveState.turn;
            return;
        }
        else
        {
            if (myMonsterInfo.gravity_Monster == 1 || myEnemyState == EnemyState.patrol)
            {
                // With walkSpeed 2 and a 0.02 s frame the threshold is 0.04, so the last step
                // lands exactly on the target.
                if (Mathf.Abs(moveTarget.x - transform.position.x) < myMonsterInfo.walkSpeed_Monster * Time.deltaTime || Mathf.Approximately(Mathf.Abs(moveTarget.x - transform.position.x), myMonsterInfo.walkSpeed_Monster * Time.deltaTime))
                {
                    transform.position = new Vector3(moveTarget.x, transform.position.y, transform.position.z);
                    if (myEnemyState == EnemyState.patrol)
                    {
                        PatrolChangeTarget();
                    }
                }
                else
                {
                    CheckRoad();
                }
            }
            else
            {
                CheckRoad();
            }
        }
    }

    void CheckMoveState()
    {
        switch (myEnemyMoveState)
        {
            case EnemyMoveState.stop:
                curMoveSpeed = 0;
                break;
            case EnemyMoveState.move:
                curMoveSpeed = myMonsterInfo.walkSpeed_Monster;
                break;
            case EnemyMoveState.jump:
                curMoveSpeed = myMonsterInfo.walkSpeed_Monster;
                break;
            case EnemyMoveState.turn:
                curMoveSpeed = 0;
                TurnAround();
                break;
        }
    }

    void Move()
    {
        // Forward speed is set along local z; the 90 or 270 yaw turns it into world ±x.
        movement = new Vector3(0, 0, curMoveSpeed);
        if (myMonsterInfo.gravity_Monster == 1)
        {
            if (character.isGrounded)
            {
                isUp = 0;
                velocity = Vector3.zero;
                if (jump && canJump)
                {
                    velocity.y = myMonsterInfo.jumpSpeed_Monster;
                    isGrounded = false;
                }
                if (!canJump)
                {
                    canJump = true;
                }
                if (jump)
                {
                    jump = false;
                }
            }
            else
            {
                // Zeroes forward speed for a breakable enemy that is hurt in the air.
                if (canBreak && myEnemyState == EnemyState.hurt)
                {
                    movement.z = 0;
                }
                if (jumpNum == 0)
                {
                    canJump = false;
                }
                if (jump && canJump)
                {
                    velocity.y = myMonsterInfo.jumpSpeed_Monster;
                    Debug.Log(jumpNum);
                }
                if (jump)
                {
                    jump = false;
                }
            }
            // Gravity builds up only while airborne. Velocity is added in local space, which
            // leaves y unchanged because only yaw rotates.
            velocity.y += gravity * Time.deltaTime;
                movement += velocity;
                movement = transform.TransformDirection(movement);                
        }
        else
        {
            // Enemies without gravity do not move while the move state is stop; in that state
            // they do not call character.Move this frame.
            if (myEnemyMoveState == EnemyMoveState.stop)
            {
                return;
            }
            else
            {
                // Flying enemies ignore facing and curMoveSpeed; they move in world space straight
                // at moveTarget at walk speed.
                movement = myMonsterInfo.walkSpeed_Monster * (moveTarget - transform.position).normalized;
            }
        }
        // Both branches are scaled here, so the speeds above are per second.
        movement *= Time.smoothDeltaTime;
        character.Move(movement);
        // Puts z back on the lane after each move, so collisions cannot push the enemy off it.
        transform.position = new Vector3(transform.position.x, transform.position.y, playerZ);
        // Recorded only when character.Move ran; a stopped flying enemy returns earlier and keeps
        // the old value.
        lastMoveState = myEnemyMoveState;
    }

    void TurnAround()
    {
        if (lastMoveState != EnemyMoveState.turn)
        {
            if (patrolLeft == true)
            {
                targetAngle = 270;
                rotateSpeed = Mathf.Abs(rotateSpeed);
            }
            else
            {
                targetAngle = 90;
                rotateSpeed = -Mathf.Abs(rotateSpeed);
            }
            lastMoveState = EnemyMoveState.turn;
        }
        else
        {
            // Snaps once the remaining angle is below one frame's rotation: speed 180 and a 0.02 s
            // frame snap within 3.6 degrees.
            if (Mathf.Abs(targetAngle - transform.eulerAngles.y) < Mathf.Abs(rotateSpeed * Time.deltaTime))
            {
                Debug.Log("Turning");
                transform.eulerAngles = new Vector3(0, targetAngle, 0);
                // In attack the turn ends in stop, so CheckAttackDis chooses between attacking and
                // chasing.
                if (myEnemyState != EnemyState.attack)
                {
                    myEnemyMoveState = EnemyMoveState.move;
                }
                else
                {
                    myEnemyMoveState = EnemyMoveState.stop;
                }
            }
            else
            {
               transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
            }
        }
    }

    void CheckRoad()
    {
        // The linecasts below hit only colliders on layers in this mask.
        LayerMask layerMask = 0x0100;
        //check wall
        if (Physics.Linecast(transform.position, frontPoint.position, layerMask))
        {
            // A wall reverses a patrol and halts an attack; other states keep their move state.
            if (myEnemyState == EnemyState.patrol)
            {
                PatrolChangeTarget();
                myEnemyMoveState = EnemyMoveState.turn;
            }
            else if (myEnemyState == EnemyState.attack)
            {
                myEnemyMoveState = EnemyMoveState.stop;
            }
        }
        else if (myMonsterInfo.gravity_Monster == 1)
        {
            //check ground
            if (Physics.Linecast(transform.position, bottomPoint.position, layerMask))
            {
                // Ground under bottomPoint means the path continues; missing ground is handled
                // like a wall.
                myEnemyMoveState = EnemyMoveState.move;
            }
            else
            {
                if (myEnemyState == EnemyState.patrol)
                {
                    PatrolChangeTarget();
                    myEnemyMoveState = EnemyMoveState.turn;                   
                }
                else if (myEnemyState == EnemyState.attack)
                {
                    myEnemyMoveState = EnemyMoveState.stop;
                } 
            }
        }
        else
        {
            myEnemyMoveState = EnemyMoveState.move;
        }
    }

    void CheckPlayer()
    {
        LayerMask layerMask = 0x0200;
        // Any collider in the mask within viewRange of the enemy's position counts as seeing the
        // player.
        if (Physics.CheckSphere(transform.position, myMonsterInfo.viewRange_Monster, layerMask))
        {
            myEnemyState = EnemyState.alert;
        }
    }

    void ApplyDamage()
    {
        myEnemyState = EnemyState.dead;
    }

    void Die()
    {
        if (myMonsterInfo.gravity_Monster == 0)
        {
            myMonsterInfo.gravity_Monster = 1;
        }
        character.detectCollisions = false;
        myEnemyMoveState = EnemyMoveState.stop;
        // The object is removed when the Die clip ends, and SetAnimRoot runs at 60 percent of the
        // clip.
        Destroy(gameObject, myAnimation[this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Die"].length);
        Invoke("SetAnimRoot", myAnimation[this.gameObject.name.TrimEnd("(Clone)".ToCharArray()) + "_Die"].length*0.6f);
    }
    void SetAnimRoot()
    {
        // Moves the controller centre to the animated root's x and to its z less 0.8, keeping y,
        // so the collider follows the falling body.
        character.center = new Vector3(animRoot.localPosition.x, character.center.y, animRoot.localPosition.z - 0.8f);
    }
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Touching a layer-14 object sends ApplyDamage with this monster's attack power to that
        // object's parent, which must exist.
        if (hit.gameObject.layer == 14)
        {
            hit.gameObject.transform.parent.SendMessage("ApplyDamage", myMonsterInfo.attackPower_Monster);
        }
    }

    void CheckCollision()
    {
        if (((int)character.collisionFlags & 2) != 0)
        {
            if (!headCollider)
            {
                velocity = Vector3.zero;
                Debug.Log(velocity);
                headCollider = true;
            }
        }
        else
        {
            headCollider = false;
        }
    }
}
