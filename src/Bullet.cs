/*
 * Moves a pooled projectile, decides what it hits and applies the hit. InitBullet copies speed,
 * flight type, lifetime, hit behaviour, explosion radius and accelerations from the skill's config
 * entry and resolves the target. OnEnable resets per-flight state each time the pooled object is
 * activated. Update moves the bullet by its flight type and returns it to the pool when it leaves
 * the screen ahead of it or outlives lifeTime; on expiry it first plays the hit effect and
 * explodes or casts its follow-up skill. OnTriggerEnter handles contacts on the target layer, and
 * the IAttacker properties expose the stat fields.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 子弹组件。
/// </summary>
public class Bullet : MonoBehaviour, IAttacker
{
    /// <summary>
    /// Stat fields that damage code reads and writes through the IAttacker properties at the end of
    /// the class.
    /// </summary>
    public float myPower;

    public int myType;

    public int myLevel;

    public int myHitRate;

    public int myRestrainAdd;

    public int myRestrainReduce;

    public int myHitRateHurt;

    public float speed;
    //子弹速度

    public float speedY;


    /// <summary>
    /// Seconds after startTime before the bullet expires; zero is replaced by 2 at activation.
    /// </summary>
    public float lifeTime = 99;
    //子弹生命时间

    Vector3 viewPoint;

    public bool canPenetrate = false;

    public GameObject hitParticle;


    public GameObject explode;


    public BulletType bulletType;

    [HideInInspector]
    public GameObject shooter;
    ShotController _shooterShotCtrl;

    public int mexplodeRadiu = 0;
    /// <summary>
    /// The radius is stored in hundredths of a unit, so 150 gives 1.5.
    /// </summary>
    public float explodeRaidu { get { return mexplodeRadiu / 100f; } }

    public int excuteSkillID = 0;

    public int skillInfluenceNum = 0;

    public float startTime;
    public Vector3 startPosition;
    /// <summary>
    /// Root objects a Penetrate bullet has already hit this flight. It is cleared in OnEnable, so a
    /// reused bullet starts empty.
    /// </summary>
    private List<GameObject> hittedObj = new List<GameObject>();

    public int sourceLayer;
    public int targetLayer;

    //抛物线偏移角度
    public Vector3 transDirecttion = new Vector3(1, 0, 0);
    public float transAngle;
    //子弹飞行类型
    public int flyType;
    public float flyDis = 100; //飞行距离

    public float flyAccelerate = 2; //飞行加速度
    //加速度
    public float accelerationX;
    public float accelerationY;

    /// <summary>
    /// Phase flags for the twiceStrike flight. The first is set when the initial turn completes,
    /// and the second once the new turn direction and heading have been picked.
    /// </summary>
    public bool firstStageEnd = false;
    public bool secondStageStarted = false;
    public float rotateSpeed;
    public int skillLev = 1;
    BulletSteerCom _steerCom; 
    
    public GameObject flyTarget; //子弹的目标
    public Vector2 flyDir; //子弹的方向

    private Vector3 flyTargetPosition;
    /// <summary>
    /// Target heading in degrees, kept within -180 to 180.
    /// </summary>
    public float rotTargAngle;
    public Vector3 hitPosition;
    [HideInInspector]
    public int skillId;

    /// <summary>
    /// QTE bullets ignore Floor contacts and add QteSpeedX along their own x axis while moving.
    /// </summary>
    public bool isQteBullet = false;
    public float QteSpeedX;

    /// <summary>
    /// OnEnable reads flyType and flyTarget, so both must be set before the pooled object is
    /// activated. A twiceStrike bullet also needs a non-null flyTarget at this point.
    /// </summary>
    void OnEnable()
    {
        if (hittedObj != null)
        {
            hittedObj.Clear();
        }
        startTime = Time.time;
        startPosition = transform.position;
        firstStageEnd = false;
        secondStageStarted = false;
        if (lifeTime == 0)
        {
            lifeTime = 2;
        }
        if (flyDis == 0)
        {
            flyDis = 20;
        }

        // Picks the turn direction from the sign of the cross product. Facing +x with the target
        // at +y gives z = -1, so the speed becomes positive and the bullet turns counterclockwise
        // toward the target.
        if (flyType == (int)BulletFlyType.twiceStrike)
        {
            if (Vector3.Cross(flyTarget.transform.position - transform.position, transform.right).z < 0)
            {
                rotateSpeed = Mathf.Abs(rotateSpeed);
            }
            else
            {
                rotateSpeed = -Mathf.Abs(rotateSpeed);
            }
            SetRotate();
        }
        // Types above twiceStrike are handed to a BulletSteerCom obtained through
        // ToolsUseful.DefaultGetComponent.
        if (flyType > (int)BulletFlyType.twiceStrike)
        {
            _steerCom = ToolsUseful.DefaultGetComponent<BulletSteerCom>(gameObject);
            _steerCom.SetFlyType((BulletFlyType)flyType, flyTarget, flyDir.x, flyDir.y, speed);
        }

    }

    /// <summary>
    /// Adds one frame of acceleration and returns the result, which the caller must store. Example:
    /// speed 10, acceleration 2 and a 0.5 s frame give 11.
    /// </summary>
    public float GetCurSpeed(float _speed, float _acceleration)
    {
        return _speed += _acceleration * Time.deltaTime;
    }

    /// <summary>
    /// Refreshes speed from skillParam2; an unknown skill leaves speed unchanged.
    /// </summary>
    public void SetSpeed()
    {
        if (SkillsConfig.dic.ContainsKey(skillId))
        {
            speed = SkillsConfig.dic[skillId].skillParam2;
        }
    }

    void Update()
    {

        // X acceleration only changes speed. Y acceleration also moves the bullet along its own up
        // axis by speedY each frame.
        if (accelerationX != 0)
        {
            speed = GetCurSpeed(speed, accelerationX);
        }

        if (accelerationY != 0)
        {
            speedY = GetCurSpeed(speedY, accelerationY);
            transform.Translate(Vector3.up*speedY*Time.deltaTime);
        }

        // Straight types and Const_Speed__Transfer_Towards move along transDirecttion in world
        // space, plus the QTE sideways drift in local space. Other types above twiceStrike are
        // left to the steering component.
        if (flyType < (int)BulletFlyType.twiceStrike || flyType == (int)BulletFlyType.Const_Speed__Transfer_Towards)
        {
            transform.Translate(transDirecttion * speed * Time.deltaTime, Space.World);
            transform.Translate(new Vector3(QteSpeedX * Time.deltaTime, 0, 0), Space.Self);
        }
        if (flyType == (int)BulletFlyType.twiceStrike)
        {
            // Stage one flies at constant speed while turning toward the first heading. Stage two
            // accelerates by flyAccelerate, picks a new turn direction and heading once, then
            // turns again.
            if (!firstStageEnd)
            {
                transform.Translate(transDirecttion * speed * Time.deltaTime, Space.World);
                RotateToTarget();
            }
            else
            {
                speed += flyAccelerate * Time.deltaTime;
                transform.Translate(transDirecttion * speed * Time.deltaTime, Space.World);
                if (!secondStageStarted)
                {
                    Vector3 res = Vector3.Cross(flyTarget.transform.position - transform.position, transform.right);
                    if (res.z < 0)
                    {
                        rotateSpeed = Mathf.Abs(rotateSpeed);
                    }
                    else
                    {
                        rotateSpeed = -Mathf.Abs(rotateSpeed);
                    }
                    SetRotate();
                    secondStageStarted = true;
                }
                RotateToTarget();
            }
        }


        
        // Angles are folded into -180 to 180. A bullet facing right is removed past the right
        // screen edge, and one facing left only once it is half a screen beyond the left edge. A
        // bullet at exactly ±90 degrees is removed by neither test.
        viewPoint = Camera.main.WorldToViewportPoint(transform.position); 
        float faceAngle = transform.eulerAngles.z > 180 ? transform.eulerAngles.z - 360 : transform.eulerAngles.z;
        if ((faceAngle < 90 && faceAngle > -90 && viewPoint.x > 1) ||
            ((faceAngle > 90 || faceAngle < -90) && viewPoint.x < -0.5)
            )
        {
        
            ObjPoolDestroy();
        }

        // On expiry the hit sound and effect play at the current position. An Explode or
        // ExcuteSkill bullet then performs that action before the bullet is pooled.
        if (Time.time - startTime > lifeTime)
        {
            //爆炸
            if (SkillsConfig.dic.ContainsKey(skillId) && SkillPrefabConfig.dic.ContainsKey(GetSkillHitEffectID(skillId)))
            {
                PublicHolder.Instance.AudioManager.Playsound(GetSkillHitSoundId(skillId));
                hitPosition = gameObject.transform.position;
                ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[GetSkillHitEffectID(skillId)].effectName, "Particle/Bullet", OnHitParticle, gameObject.transform.position);
            }
            if (bulletType == BulletType.Explode)
            {
                Explode(gameObject.transform);
            }
            else if (bulletType == BulletType.ExcuteSkill)
            {
                ExcuteSkill(excuteSkillID);
            }
            ObjPoolDestroy();
        }
    }

    /// <summary>
    /// The heading comes from the asin of the normalised y offset. For an offset of (-1, 1), asin
    /// gives 45 and x is negative, so the heading is 180 - 45 = 135. For (-1, -1) the result is
    /// 225, folded to -135. An inactive target leaves the previous heading.
    /// </summary>
    void SetRotate()
    {
        if (flyTarget.activeInHierarchy)
        {
            flyTargetPosition = flyTarget.transform.position;

            Vector3 dir = flyTargetPosition - transform.position;
            dir = new Vector3(dir.x, dir.y, 0);
            float beta = 180 * (Mathf.Asin(dir.y / dir.magnitude) / Mathf.PI);
            if (dir.x >= 0)
            {
                rotTargAngle = beta;
            }
            else
            {
                rotTargAngle = 180 - beta;
            }

            rotTargAngle = rotTargAngle > 180 ? rotTargAngle - 360 : rotTargAngle;
        }
    }

    /// <summary>
    /// Snaps to the heading once the remaining gap fits within this frame's step, so the turn does
    /// not overshoot. The first snap ends stage one and recomputes the heading toward the target's
    /// current position.
    /// </summary>
    void RotateToTarget()
    {
        float curAngle = transform.eulerAngles.z;

        curAngle = curAngle > 180 ? curAngle - 360 : curAngle;
        if (Mathf.Abs(rotTargAngle - curAngle) <= Mathf.Abs(rotateSpeed * Time.deltaTime))
        {
            transform.eulerAngles = new Vector3(0, 0, rotTargAngle);
            if (!firstStageEnd)
            {

                SetRotate();
                firstStageEnd = true;
            }
        }
        else
        {
            transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
        }
    }

    void RotateOnce()
    {
        transform.eulerAngles = new Vector3(0, 0, rotTargAngle);
    }




    /// <summary>
    /// An unknown skill ID is logged and the method returns after storing the ID, leaving the other
    /// fields from the previous use.
    /// </summary>
    public void InitBullet(int _skillId, int _skillLev, GameObject _target = null,bool _isPVPBullet = false)
    {
        SetSkillId(_skillId,_skillLev);
        if(!SkillsConfig.dic.ContainsKey(_skillId))
        {
            Debug.LogError("<color=red>[Error]</color>---Bullet SkillID Cannot Find: " + _skillId);
            return;
        }
        speed =  SkillsConfig.dic[_skillId].skillParam2;
        speedY = 0;
        if(_isPVPBullet)
        {
            // PVP bullets have the current player's move speed subtracted from their speed.
            speed -= GameManager.Instance.playerTeam.curPlayer.curMoveSpeed;
        }
        flyType = SkillsConfig.dic[_skillId].skillParam3;
        lifeTime = SkillsConfig.dic[_skillId].skillParam4;
        bulletType =  (BulletType)SkillsConfig.dic[_skillId].skillParam7;
        rotateSpeed = SkillsConfig.dic[_skillId].skillParam8;
        flyAccelerate = SkillsConfig.dic[_skillId].skillParam9;
        mexplodeRadiu = SkillsConfig.dic[_skillId].skillParam10;
        skillInfluenceNum = SkillsConfig.dic[_skillId].skillInfluenceNum;
        flyDis = SkillsConfig.dic[_skillId].skillDistance;
        excuteSkillID = SkillsConfig.dic[_skillId].skillParam11;
        accelerationX = SkillsConfig.dic[_skillId].skillParam12;
        accelerationY = SkillsConfig.dic[_skillId].skillParam13;

        flyTarget = _target;
        if (_target != null)
        {
            // A child named hitposition, when present, becomes the aim point. The steering
            // component is still given _target itself.
            Transform t = _target.transform.FindChild("hitposition");
            flyTarget = t == null ? _target : t.gameObject;
        }
        
        if (flyType > (int)BulletFlyType.twiceStrike)
        {
            _steerCom = ToolsUseful.DefaultGetComponent<BulletSteerCom>(gameObject);
            _steerCom.SetFlyType((BulletFlyType)flyType, _target, flyDir.x, flyDir.y, speed);
        }

    }


    public void SetSkillId(int _skillId,int _skillLev)
    {
        skillId = _skillId;
        skillLev = _skillLev;
    }

    public void SetShooter(GameObject _shooter)
    {
        shooter = _shooter;
        if(shooter != null)
        {
            _shooterShotCtrl = shooter.GetComponent<ShotController>();
        }
    }

    /// <summary>
    /// Contacts are ignored after game over, after the boss dies and while bullets are off. They
    /// are also ignored against a health component with no health left, found directly or through a
    /// BossCollider.
    /// </summary>
    public void OnTriggerEnter(Collider collision)
    {

        if (GameManager.self.state == GameState.gameover || GameManager.self.bossDead || !GameManager.self.bulletOn)
        {
            return;
        }
        RunHealth checkHealth = null;
       if(collision.transform.GetComponent<RunHealth>())
       {
           checkHealth = collision.transform.GetComponent<RunHealth>();
       }
        else if (collision.transform.GetComponent<BossCollider>())
           {
               checkHealth = collision.transform.GetComponent<BossCollider>()._myRunHealth;
           }
        if(checkHealth != null&&checkHealth.curHealth <= 0 )
        {
            return;
        }
        if (collision.gameObject.layer == targetLayer)
        {
            // A Penetrate bullet hits each root object at most once per flight. InfinitePenetrate
            // keeps no record, so it can hit the same object again on another contact.
            if (bulletType == BulletType.Penetrate)
            {
                if (hittedObj.Contains(collision.transform.root.gameObject))
                {
                    return;
                }
                else
                {
                    hittedObj.Add(collision.transform.root.gameObject);
                }
            }
            // This applies only when the target layer is Floor, since only target-layer contacts
            // reach this point.
            if (isQteBullet && collision.gameObject.layer == LayerMask.NameToLayer("Floor"))
            {
                return;
            }
            // The hit point is the hitposition sibling under the collider's parent, or else the
            // collider itself, so the collider is expected to have a parent.
            if (collision.transform.parent.FindChild("hitposition"))
            {
                hitPosition = collision.transform.parent.FindChild("hitposition").position;
            }
            else
            {
                hitPosition = collision.transform.position;
            }
            if (SkillsConfig.dic.ContainsKey(skillId) && SkillPrefabConfig.dic.ContainsKey(GetSkillHitEffectID(skillId)))
            {
                PublicHolder.Instance.AudioManager.Playsound(GetSkillHitSoundId(skillId));
                // Floor hits place the effect at the bullet. Other hits pass the collider's
                // position, which OnHitParticle combines with hitPosition.
                if (collision.gameObject.layer == LayerMask.NameToLayer("Floor"))
                {
                    ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[GetSkillHitEffectID(skillId)].effectName, "Particle/Bullet", OnHitRoadParticle, transform.position);
                }
                else
                {
                    ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[GetSkillHitEffectID(skillId)].effectName, "Particle/Bullet", OnHitParticle, collision.transform.position);

                }
            }

            // Exactly one outcome applies, checked in this order: explosion, follow-up skill, the
            // explode prefab, or direct damage.
            if (bulletType == BulletType.Explode)
            {
                Explode(collision.transform);
            }
            else if (bulletType == BulletType.ExcuteSkill)
            {
                ExcuteSkill(excuteSkillID);
            }
            else if (explode != null)
            {
                Instantiate(explode, transform.position, explode.transform.rotation);
            }
            else if (collision.gameObject.layer == targetLayer)
            {
                // Each matching component deals damage, so an object carrying several of them is
                // damaged once per component.
                if (collision.gameObject.GetComponent<RunHealth>())
                {
                    collision.gameObject.GetComponent<RunHealth>().ApplyDamageWithSkill(this, skillId, skillLev);
                }
                if (collision.gameObject.GetComponent<RunPlayerController>())
                {
                    collision.gameObject.GetComponent<RunPlayerController>().myRunhealth.ApplyDamageWithSkill(this, skillId, skillLev);
                }
                if (collision.gameObject.GetComponent<Enemy>())
                {
                    collision.gameObject.GetComponent<Enemy>().runHealth.ApplyDamageWithSkill(this, skillId, skillLev);
                }
                if (collision.gameObject.GetComponent<BossCollider>())
                {
                    collision.gameObject.GetComponent<BossCollider>().ApplyDamageWithSkill(this, skillId, skillLev);
                }
            }
            
			//穿透不销毁
            if (bulletType != BulletType.Penetrate && bulletType != BulletType.InfinitePenetrate)
            {
                ObjPoolDestroy();
            }
        }
    }

    void ColliderTarget()
    {
        ObjPoolDestroy();
    }
    /// <summary>
    /// Both paths can run. A shooter with a ShotController casts through skill logic with the
    /// bullet as origin, and one with RunSkill also discharges the skill from the bullet.
    /// </summary>
    void ExcuteSkill(int nSkillID)
    {
        if (shooter == null || !SkillsConfig.dic.ContainsKey(nSkillID))
        {
            return;
        }
        if (_shooterShotCtrl != null)
        {
            SkillLogicBase logic = SkillLogicManager.Instance().GetLogicBySkillID(nSkillID);
            logic.Init(gameObject, nSkillID, _shooterShotCtrl);
            logic.CastSkill();
        }
        RunSkill runSkill = shooter.GetComponent<RunSkill>();
        if (runSkill != null)
        {
            runSkill.DischargeSkill(nSkillID, gameObject);
        }
    }
    void Explode(Transform _explodeCenter)
    {
        // At most skillInfluenceNum targets on the target layer within explodeRaidu are hit.
        GameObject[] applyHurtObjs = GlobalData.CheckSphere(_explodeCenter.position, explodeRaidu, LayerMask.LayerToName(this.targetLayer), this.skillInfluenceNum);
        // Unlike a direct hit, BossCollider is not checked here; a null result skips damage.
        if (applyHurtObjs != null)
        {
            for (int i = 0; i < applyHurtObjs.Length; i++)
            {
                if (applyHurtObjs[i].GetComponent<RunHealth>())
                {
                    applyHurtObjs[i].GetComponent<RunHealth>().ApplyDamageWithSkill(this, skillId, skillLev);
                }
                if (applyHurtObjs[i].GetComponent<RunPlayerController>())
                {
                    applyHurtObjs[i].GetComponent<RunPlayerController>().myRunhealth.ApplyDamageWithSkill(this, skillId, skillLev);
                }
                if (applyHurtObjs[i].GetComponent<Enemy>())
                {
                    applyHurtObjs[i].GetComponent<Enemy>().runHealth.ApplyDamageWithSkill(this, skillId, skillLev);
                }
            }
        }
    }
    /// <summary>
    /// Places the effect at x = hx - |hx - hitPosition.x|, and likewise for z, with the bullet's y;
    /// hx is the position passed with the request. With hx 5 and hitPosition.x of either 3 or 7,
    /// the result is 3. On expiry both values are equal, so the effect lands at that position.
    /// </summary>
    private void OnHitParticle(Object assert, object arg)
    {
        Vector3 hitposition = (Vector3)arg;
        float _pointx = hitposition.x - Mathf.Abs(hitposition.x - this.hitPosition.x);
        float _pointz = hitposition.z - Mathf.Abs(hitposition.z - this.hitPosition.z);
        GameObject particle = assert as GameObject;
        particle.transform.position = new Vector3(_pointx, transform.position.y, _pointz);
        particle.transform.rotation = Quaternion.identity;
        particle.SetActive(true);
    }
    private void OnHitRoadParticle(Object assert, object arg)
    {
        Vector3 hitposition = (Vector3)arg;
        GameObject particle = assert as GameObject;
        particle.transform.position = hitposition;
        particle.transform.rotation = Quaternion.identity;
        particle.SetActive(true);
    }

    /// <summary>
    /// The bullet is pooled rather than destroyed, so the next activation runs OnEnable again to
    /// reset the flight.
    /// </summary>
    void ObjPoolDestroy()
    {
        ObjectPool.Instance().PutInObject(gameObject);
        
    }

    /// <summary>
    /// An equipped weapon's hit effect replaces the skill's for every skill this bullet carries,
    /// whenever the shooter has a ShotController with a weapon config.
    /// </summary>
    int GetSkillHitEffectID(int nSkillId)
    {
        if (_shooterShotCtrl != null && _shooterShotCtrl.GetEquipedWeaponConfig() != null)
        {
          
            return _shooterShotCtrl.GetEquipedWeaponConfig().weaponHitEffect ;
        }
        return SkillsConfig.dic[skillId].skillHitEffectId;
    }

    /// <summary>
    /// The weapon's sound is used only for the shooter's slot-0 skill and only when it is non-zero;
    /// otherwise the skill's own sound plays.
    /// </summary>
    int GetSkillHitSoundId(int nSkillId)
    {
        if (_shooterShotCtrl != null && _shooterShotCtrl.GetSkillId(0) == nSkillId && _shooterShotCtrl.GetEquipedWeaponConfig() != null)
        {
            if (_shooterShotCtrl.GetEquipedWeaponConfig().weaponHitSoundId != 0)
            {
                return _shooterShotCtrl.GetEquipedWeaponConfig().weaponHitSoundId;
            }
        }
        return SkillsConfig.dic[skillId].skillHitSoundId;
    }

    #region IAttacker implementation

    /// <summary>
    /// Each IAttacker property reads and writes its matching my field directly.
    /// </summary>
    public float _attackPower
    {
        set
        {
            myPower = value;
        }

        get
        {
            return myPower;
        }
    }

    public int _myType
    {
        set
        {
            myType = value;
        }
        get
        {
            return myType;
        }
    }

    public int _myLevel
    {
        set
        {
            myLevel = value;
        }
        get
        {
            return myLevel;   
        }
    }

    public int _myHitRate
    {
        set
        {
            myHitRate = value;
        }
        get
        {
            return myHitRate;
        }
    }

    public int _myRestrainAdd
    {
        set
        {
            myRestrainAdd = value;
        }
        get
        {
            return myRestrainAdd;
        }
    }

    public int _myRestrainReduce
    {
        set
        {
            myRestrainReduce = value;
        }
        get
        {
            return myRestrainReduce;
        }
    }

    public int _myHitRateHurt {

        set{
            myHitRateHurt = value;
        }
        get{
            return myHitRateHurt;
        }
    }

    #endregion
}
