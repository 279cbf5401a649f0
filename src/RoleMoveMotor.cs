/*
 * Drives a side-on character through a CharacterController. Horizontal speed comes from
 * _fCurMoveSpeed and vertical speed from jumps and gravity, and the result feeds Animator
 * parameters and triggers. Move and InAir share jump state (_bJump, _bCanJump, _nJumpNum,
 * lastState): the grounded branch of Move uses a pending jump as the first jump, and InAir uses it
 * as the airborne second jump. Foot smoke is switched on while grounded and off in the air, and
 * jump effects come from the resource pool and are placed at named bind points. After each move,
 * the position is clamped to the camera view and z is pinned to _fPlayerZ.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class RoleMoveMotor : MonoBehaviour
{
    private int _nHeroId;

    public CharacterController _character;
    public Animator _animator;

    private bool _bIsPausedMoveH = false;
    private bool _bIsPausedMoveV = false;
    /// <summary>
    /// Per-frame displacement passed to CharacterController.Move. It is rebuilt from _fCurMoveSpeed
    /// on every call and scaled by Time.deltaTime.
    /// </summary>
    private Vector3 _movement = Vector3.zero;

    public PlayerMoveState lastState;

    public GameObject _EffectUnderFootSmoke;    //主角脚底烟雾

    public float _fPlayerZ = 0f;   //角色z坐标，用于控制对话时角色的显示（必须在对话前手动设置）

    public float _fFallTime = 0f;      //下坠的时间   判断是否需要进行下坠动画
    public int _nIsUp;              //是否处于上升阶段 
    public float _fCurMoveSpeed = 0f;   //当前速度

    public bool _bIsDash = false;       // 是否处在冲刺阶段

    public float _fGravity = -10f;      //重力参数
    public bool _bCanDrop = true;       // 是否可以正常下降

    public float _fJumpSpeed = 0f;      //玩家起跳时的初速度
    public float _fJumpSpeed2 = 0f;     //玩家起跳的第二个初始速度

    public int _fFloatInt =0;   //告诉状态机是否要播放滞空动画

    public bool _bIsGrounded;   //判断角色脚部是否碰到地面

    public Transform _trPlayerTop;  //人物头顶
    public Transform _trPplayerFoot;    //人物脚底

    private bool _bCanJump = true;  //是否可以进行跳跃

    private int _nJumpNum = 0;        //跳跃次数
    private bool _bJump = false;     //是否处于跳起状态

    /// <summary>
    /// Vertical velocity in units per second. Unlike _movement, it persists between calls, so
    /// gravity accumulates.
    /// </summary>
    private Vector3 _velocity = new Vector3(0, 0, 0);     //移动速度

    AnimatorStateInfo _myStateInfo; //当前状态机状态

    private int _nJpNum2 =0;      //用于判定角色二次起跳的参数
    private float _fOnGroundTime = 0f; //记录角色双击起跳判定是否有效的时间

    private Vector3 _vecViewPositon = Vector3.zero;
    private GameObject _myCameraFollowOBJ;

    public Func<bool> _checkCanFloat = null;
    public Action _floatingProcess = null;

    private void Move()
    {
        // The whole step is skipped only when both axes are paused. Pausing one axis zeroes that
        // axis later, after velocity has been updated, so gravity keeps accumulating while
        // vertical movement is paused.
        if ( _bIsPausedMoveH && _bIsPausedMoveV )
            return;

        _movement = new Vector3( _fCurMoveSpeed , 0 , 0 );

        if ( _character.isGrounded )
        {
            // A null _checkCanFloat counts as floating, both here and in the check below, so
            // without it vertical velocity is held at zero and gravity is never applied.
            if ( _checkCanFloat == null || _checkCanFloat() )
            {
                _nJumpNum = 0;
                InAir();
                if ( _floatingProcess != null )
                    _floatingProcess();

                _velocity.y = 0;
                _movement.y = 0;
                _fFloatInt = 1;
                _animator.SetInteger( "floatInt" , _fFloatInt );
            }
            else
            {
                StartFootSmoke();
                _animator.SetTrigger( "isJump" );

                _myStateInfo = _animator.GetCurrentAnimatorStateInfo( 0 );

                _nIsUp = 0;
                _velocity = Vector3.zero;

                // On the first grounded step after being in the air with no jump pending, the jump
                // counters reset and the landing time is stored in _fOnGroundTime.
                if ( ! _bJump && lastState == PlayerMoveState.inAir )
                {
                    _nJumpNum = 0;
                    _nJpNum2 = 0;
                    _fOnGroundTime = Time.time;
                }


                // A grounded jump sets the first take-off speed. Clearing _bJump below means it
                // fires once per request.
                if ( _bJump && _bCanJump )
                {
                    GenerateJump1Effect();
                    _velocity.y = _fJumpSpeed;
                    _bIsGrounded = false;
                }

                if ( ! _bCanJump )
                    _bCanJump = true;

                if ( _bJump )
                    _bJump = false;

                _animator.SetInteger( "stateInt" , _nJumpNum );
                lastState = PlayerMoveState.walk;
            }
        }
        else
        {
            InAir();
        }


        if ( _checkCanFloat == null || _checkCanFloat() )
        {
            _nJumpNum = 0;
            _velocity.y = 0;
            _movement.y = 0;
            _fFloatInt = 1;
            _animator.SetInteger( "floatInt" , _fFloatInt );

            if ( _floatingProcess != null )
                _floatingProcess();
        }
        else
        {
            if (_bCanDrop)
            {
                // With _fGravity -10 and deltaTime 0.02, the gravity step is 0.2. An upward speed
                // of 0.1 becomes 0 rather than -0.1, giving a clean apex; in every other case 0.2
                // is subtracted.
                if ( _velocity.y > 0 && _velocity.y < -_fGravity * Time.deltaTime )
                    _velocity.y = 0;
                else
                    _velocity.y += _fGravity * Time.deltaTime;
            }

            _fFloatInt = 0;
            _animator.SetInteger( "floatInt" , _fFloatInt );
            _animator.SetTrigger("isFloat");
        }

        _movement += _velocity;
        // _nIsUp tells the Animator the direction: 1 for rising and -1 for falling. It becomes 2
        // below when the frame has no vertical displacement, and 0 when standing on ground with a
        // non-floating check.
        _nIsUp = _movement.y > 0 ? 1 : -1;

        _movement *= Time.deltaTime;

        if ( _movement.y == 0 )
        {
            _nIsUp = 2;
            _animator.SetTrigger( "isFall" );
            _animator.SetTrigger( "isFall_Hair" );
        }

        if ( _character.isGrounded && _checkCanFloat != null && !_checkCanFloat() )
        {
            _nIsUp = 0;
            _fFallTime = 0;
        }

        _animator.SetInteger( "isUp" , _nIsUp );

        // Fall time only accumulates while descending with no jump counted. Walking off a ledge
        // therefore plays the fall animation once more than 0.15 s has passed, which is eight
        // frames at 0.02 s.
        if ( _nIsUp == -1 && _nJumpNum == 0 )
            _fFallTime += Time.deltaTime;

        if ( _fFallTime > 0.15f )
        {
            _animator.SetTrigger( "isFall" );
            _animator.SetTrigger( "isFall_Hair" );
        }

        if ( _bIsPausedMoveH )
        {
            _movement.x = 0;
        }
        if ( _bIsPausedMoveV )
        {
            _movement.y = 0;
        }

        //跳起时穿过地面
        if ( _nIsUp == 1 )
            Physics.IgnoreLayerCollision( LayerMask.NameToLayer( "Player" ) , LayerMask.NameToLayer( "Floor" ) , true );
        else
            Physics.IgnoreLayerCollision( LayerMask.NameToLayer( "Player" ) , LayerMask.NameToLayer( "Floor" ) , false );

        _character.Move( _movement );

        // In the reward scene or while dashing, the whole body is kept in view. A head above the
        // viewport top (y > 1) moves the player down by the gap, and feet below the bottom (y < 0)
        // move it up. For example, a head at world y 12 with the view top at 10 drops the player
        // by 2.
        if ( GameManager.self.isRewardScene || _bIsDash)
        {
            _vecViewPositon = Camera.main.WorldToViewportPoint( _trPlayerTop.position );
            Vector3 posVie = Camera.main.WorldToViewportPoint( _trPplayerFoot.position );
            if ( _vecViewPositon.y > 1 )
            {
                Vector3 posWorld = Camera.main.ViewportToWorldPoint( new Vector3( _vecViewPositon.x , 1 , _vecViewPositon.z ) );
                transform.position = new Vector3( transform.position.x , posWorld.y - _trPlayerTop.position.y + transform.position.y , _fPlayerZ );
            }

            else if ( posVie.y < 0 )
            {
                Vector3 posWorld = Camera.main.ViewportToWorldPoint( new Vector3( posVie.x , 0 , posVie.z ) );
                transform.position = new Vector3( transform.position.x , posWorld.y - _trPplayerFoot.position.y + transform.position.y , _fPlayerZ );
            }

        }
        else
        {
            // Otherwise, clamping runs only when the player is at or beyond the CameraFollow
            // vertical limits shifted by yOffset, and only the head is kept below the top edge.
            if ( transform.position.y >= _myCameraFollowOBJ.GetComponent<CameraFollow>().yMax - _myCameraFollowOBJ.GetComponent<CameraFollow>().yOffset ||
                transform.position.y <= _myCameraFollowOBJ.GetComponent<CameraFollow>().yMin - _myCameraFollowOBJ.GetComponent<CameraFollow>().yOffset)
            {
                _vecViewPositon = Camera.main.WorldToViewportPoint( _trPlayerTop.position );

                if ( _vecViewPositon.y > 1 )
                {
                    Vector3 posWorld = Camera.main.ViewportToWorldPoint( new Vector3( _vecViewPositon.x , 1 , _vecViewPositon.z ) );
                    transform.position = new Vector3( transform.position.x , posWorld.y - _trPlayerTop.position.y + transform.position.y , _fPlayerZ );
                }
            }
        }

        // Runs on every step that was not skipped, overriding any z change from the controller or
        // the clamps above.
        transform.position = new Vector3( transform.position.x , transform.position.y , _fPlayerZ );
    }

    private void InAir()
    {
        StopFootSmoke();
        _animator.SetTrigger( "isRun" );
        
        // stateInt is set on the step that leaves walking; a dash forces it to 1.
        if ( lastState == PlayerMoveState.walk )
        {
            if ( _bIsDash )
                _animator.SetInteger( "stateInt" , 1 );
            else
                _animator.SetInteger( "stateInt" , _nJumpNum );
        }
        // A jump requested in the air uses the second take-off speed, and its effect spawns only
        // when _nJumpNum is 1.
        if ( _bJump && _bCanJump )
        {
            _velocity.y = _fJumpSpeed2;
            if ( _nJumpNum == 1 )
            {
                GenerateJump2Effect();
            }
            _animator.SetInteger( "stateInt" , _nJumpNum );
        }
        if ( _bJump )
            _bJump = false;

        lastState = PlayerMoveState.inAir;
    }

    //开启角色脚部烟雾
    public void StartFootSmoke()
    {
        // Breadth-first walk over the smoke object and all its descendants, enabling emission on
        // each one that has a ParticleSystem. The queue is already empty when the loop ends.
        Queue bfs=new Queue();
        bfs.Enqueue( _EffectUnderFootSmoke );
        //遍历所有特效
        while ( bfs.Count > 0 )
        {
            GameObject temp = bfs.Dequeue() as GameObject;
            foreach ( Transform item in temp.transform )
            {
                bfs.Enqueue( item.gameObject );
            }
            if ( temp.GetComponent<ParticleSystem>() )
            {
                temp.GetComponent<ParticleSystem>().enableEmission = true;
            }
          

        }
        bfs.Clear();
    }

    //关闭角色脚部烟雾
    public void StopFootSmoke()
    {
        // Same traversal as StartFootSmoke, but it disables emission, so no new particles are
        // emitted.
        Queue bfs=new Queue();
        bfs.Enqueue( _EffectUnderFootSmoke );
        while ( bfs.Count > 0 )
        {
            GameObject temp = bfs.Dequeue() as GameObject;
            foreach ( Transform item in temp.transform )
            {
                bfs.Enqueue( item.gameObject );
            }
            if ( temp.GetComponent<ParticleSystem>() )
            {
                temp.GetComponent<ParticleSystem>().enableEmission = false;
            }

        }
        bfs.Clear();
    }

    //预加载一段式跳跃特效
    private void GenerateJump1Effect()
    {
        // Packs the effect id, bind-point name and follow flag for LoadAnimEffect. The pooled
        // object is requested under the effect name that SkillPrefabConfig gives for that id.
        object[] arg_infos = new object[ 3 ];
        arg_infos[ 0 ] = Hero.dic[ _nHeroId ].heroJump1EffectId;
        arg_infos[ 1 ] = Hero.dic[ _nHeroId ].heroJump1EffectBindPoint;
        arg_infos[ 2 ] = Hero.dic[ _nHeroId ].isFollowHeroJump1;

        ResourceManager.MyResMgr.AddRequestObjPool( SkillPrefabConfig.dic[ Hero.dic[ _nHeroId ].heroJump1EffectId ].effectName , "Particle/Bullet" , LoadAnimEffect , arg_infos );
    }

    //预加载二段式跳跃特效
    private void GenerateJump2Effect()
    {
        // Same as GenerateJump1Effect, but with the hero's second-jump settings.
        object[] arg_infos = new object[ 3 ];
        arg_infos[ 0 ] = Hero.dic[ _nHeroId ].heroJump2EffectId;
        arg_infos[ 1 ] = Hero.dic[ _nHeroId ].heroJump2EffectBindPoint;
        arg_infos[ 2 ] = Hero.dic[ _nHeroId ].isFollowHeroJump2;

        ResourceManager.MyResMgr.AddRequestObjPool( SkillPrefabConfig.dic[ Hero.dic[ _nHeroId ].heroJump2EffectId ].effectName , "Particle/Bullet" , LoadAnimEffect , arg_infos );
    }

    //读取预加载的跳跃特效完成后进行的操作
    private void LoadAnimEffect( UnityEngine.Object assert ,object arg)
    {
        object[] args = ( object[] )arg;
        GameObject jumpEffect = ( GameObject )assert;
        // The bind point is looked up by name under this transform. A follow flag of 1 also
        // parents the effect there so it moves with the hero; args[2] must hold a boxed int for
        // the cast to succeed.
        jumpEffect.transform.position = transform.FindChild( ( string )args[ 1 ] ).position;
        if ( ( int )args[ 2 ] == 1 )
            jumpEffect.transform.parent = transform.FindChild( ( string ) args[ 1 ] );
        // Activated only after placement, so it appears already at the bind point.
        jumpEffect.SetActive( true );
    }
}
