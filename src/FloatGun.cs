/*
 * Positions a floating gun beside its parent boss and drives its firing animation from the boss's
 * BossAI state. Each frame, unless the game is over, MoveTo places the gun by FloatGunType. The
 * boss's alert state then shows animation 2, and its attack state runs CheckSkill. Animation
 * events call StartSkill and SkillEnd, which set isSkilling and fired and raise FloatGunEvent
 * events for listeners. CheckSkill fires once per skill, unless an override action replaces its
 * logic.
 */
using UnityEngine;

public class FloatGun : MonoBehaviour
{
    # region 类属性 成员变量
    public enum MyFloatGunType
    { 
        NotMove=0,
        FollowParent=1,
        FollowPlayer=2,
    }

    /// <summary>
    /// Raising either event with no subscribers does nothing.
    /// </summary>
    public class FloatGunEvent
    {
        public delegate void OnSkillStart();
        public delegate void OnSkillEnd();

        public event OnSkillStart _eventOnSkillStart;
        public event OnSkillEnd _eventOnSkillEnd;

        public void OnSkillStartEvent()
        {
            if (_eventOnSkillStart != null)
            {
                _eventOnSkillStart();
            }
        }

        public void OnSkillEndEvent()
        {
            if (_eventOnSkillEnd != null)
            {
                _eventOnSkillEnd();
            }
        }
    }

    public MyFloatGunType FloatGunType;
    public RunAnimation myRunAnimation;
    public float xOffset;
    public float yOffset;

    Vector3 lastPosition;
    Transform trParent;
    Transform trPlayer;
    BossAI bossAi;

    float yVelocity;
    float skillRange;

    public RunSkill rs;
    public bool isSkilling;
    public bool fired=false ;
    public int animFloatgun;

    /// <summary>
    /// When non-null, it replaces CheckSkill's own firing logic.
    /// </summary>
    public System.Action _actionOverrideCheckSkill;

    public FloatGunEvent _event = new FloatGunEvent();
    #endregion

    public float SkillRange { get { return skillRange; } }

    void Awake()
    {
        myRunAnimation = GetComponent<RunAnimation>();
        rs = gameObject.GetComponent<RunSkill>();
    }

	// Use this for initialization
	void Start () {
        myRunAnimation.StartAnim(2);
        lastPosition = transform.position;
        // Offsets from the parent at start; FollowParent keeps the y offset.
        xOffset = transform.position.x - transform.parent.position.x;
        yOffset = transform.position.y - transform.parent.position.y;
        // The current skill id must be a key in SkillsConfig.dic.
        skillRange = SkillsConfig.dic[rs.curSkillId].skillDistance;

        {
            trPlayer = GameManager.self.curPlayer.transform;
        }
        trParent = transform.parent.transform;      
        bossAi = transform.parent.GetComponent<BossAI>();
	}

    // Update is called once per frame
    void Update()
    {
        // Nothing moves or animates after game over.
        if (GameManager.self.state == GameState.gameover)
        { 
            return; 
        }
        MoveTo();
        // The next frame's NotMove and FollowY read y from this stored position.
        lastPosition = transform.position;
        if (bossAi.myEnemyState == EnemyState.alert && animFloatgun != 2)
        {
            myRunAnimation.StartAnim(2);
            animFloatgun = 2;
        }
        else if (bossAi.myEnemyState == EnemyState.attack)
        {
            CheckSkill();
        }
    }

    //set in animation event,
    void StartSkill()
    {
        isSkilling = true;
        _event.OnSkillStartEvent();
    }

    //set in animation event,
    void SkillEnd()
    {
        fired = false;
        isSkilling = false;
        _event.OnSkillEndEvent();
    }

    void MoveTo()
    {
        switch (FloatGunType)
        { 
            case MyFloatGunType.NotMove:
                // Only x is free; y and z stay at the previous frame's values.
                transform.position = new Vector3(transform.position.x, lastPosition.y, lastPosition.z);
                break;
            case MyFloatGunType.FollowParent:
                FollowY(trParent, yOffset);
                break;
            case MyFloatGunType.FollowPlayer:
            FollowY(trPlayer, 0);
                break;
            default:
                break;
        }
    }

    void FollowY(Transform trTarget, float yOffset)
    {
        // Already at the wanted offset, so no smoothing step is taken.
        if (Mathf.Approximately(lastPosition.y - trTarget.position.y, yOffset))
        { 
            return;
        }

        float y = trTarget.position.y + yOffset;
        // Eases toward the target height over about 0.5 s; yVelocity carries the damping speed
        // between frames.
        float _y = Mathf.SmoothDamp(lastPosition.y, y, ref yVelocity, 0.5f);

        transform.position = new Vector3(transform.position.x, _y, transform.position.z);
    }

    void CheckSkill()
    {
        if (_actionOverrideCheckSkill != null)
        {
            _actionOverrideCheckSkill();
            return;
        }
        // Animation 3 and the effect fire once after StartSkill, and fired blocks repeats until
        // SkillEnd clears it.
        if (!fired && isSkilling)
        {
            myRunAnimation.StartAnim(3);
            rs.OneShotEffect(rs.curSkillId);
            animFloatgun = 3;
            fired = true;
        }
        else if (!fired && animFloatgun !=1)
        {
            myRunAnimation.StartAnim(1);
            animFloatgun = 1;
        }
    }
}
