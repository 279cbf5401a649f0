/*
 * Plays configured animation states on a legacy Animation component and turns their timing into
 * method calls on sibling scripts. AnimationSet entries map an integer state to a clip name, loop
 * flag, layer, speed, key-frame and end callbacks, plus walk, jump, effect and sound data read by
 * other code. Callers set a target with SetAniState; Update creates the component, requests every
 * clip from ResourceManager on first run and switches when the target differs from the current
 * state. OnAniLoaded adds clips as they arrive and starts the selected one if it came late.
 * LateUpdate fires key-frame and end methods through Invoke on AnimateMsgAccepter components in
 * the hierarchy.
 */
using UnityEngine;
using System;
[System.Serializable]
public class AniKeyStr
{
    /// <summary>
    /// Time in the same scaled seconds LateUpdate measures since the state began; m_MethodToDo is
    /// invoked by name once that time is crossed.
    /// </summary>
    public float m_fKeyTime;
    public string m_MethodToDo;
};

[System.Serializable]
public class JumpArg
{
    public enum JumpType
    {
        SIN,
        LINE,
    }
    public int AudioClipId;
    public JumpType m_JumpType;
    public float speed = 1;
    public float maxDistance = 10;
    public int jumpAni = 1;
}

[System.Serializable]
public class EffectSet
{
    public int m_effectId;
    public string m_bindNode;
}

[System.Serializable]
public class PlaySoundSet
{
    public int sound = -1;
    public float volume = 1.0f;
}

[System.Serializable]
public class AnimationSet
{
    public bool bLoop;
    /// <summary>
    /// State id that SetAniState targets; Update and FindAniSetByState use the first entry with a
    /// matching id.
    /// </summary>
    public int nState;
    public int nAniLayer = 1;
    /// <summary>
    /// Both the resource name requested from ResourceManager and the key the clip is stored under
    /// in the Animation component.
    /// </summary>
    public string m_szAniClipName;
    /// <summary>
    /// Invoked once when the clip stops playing; the value BossWaitAniEnd is routed only to
    /// PlayerAnimation components.
    /// </summary>
    public string methodWhenEnd;
    public float normalspeed = 1.0f;
    /// <summary>
    /// Non-zero values are returned by GetLastAniWalkSpeedFactor and also gate
    /// GetLastAniWalkFriction; zero yields their defaults of 1 and 4.8.
    /// </summary>
    public float m_WalkSpeedFactor = 0;
    public float m_WalkFriction = 4.8f;
    public AniKeyStr[] m_KeyFrame;
    public float shakeLastTime = 0.5f;
    public int shakeTime = 1;
    public bool isShake;
    public float shakeWidth;
    public float shakeHeight;
    public float shakeDepth;
    public JumpArg jumpArg;
    public EffectSet[] m_efSet;
    public PlaySoundSet m_playSound;
};

public class PlayerAnimation : AnimateMsgAccepter
{
    private AnimateMsgAccepter[] scriptWithMethodWhenEnd;
    public Animation m_animation;
    public AnimationSet[] AniSets;
    /// <summary>
    /// Id of the state last applied by Update; -1 means none, which makes the next Update apply
    /// m_newState even if it is unchanged.
    /// </summary>
    private int m_curState = -1;
    private int newState = 0;
    private AnimationSet m_lastAniSet = null;
    public bool m_bIsOpponent;
    public int m_newState
    {
        get
        {
            return newState;
        }
        set
        {
            newState = value;
        }
    }
    /// <summary>
    /// Scaled clip time reached at the previous LateUpdate; -1 after a switch lets a key frame at
    /// time 0 fire.
    /// </summary>
    private float m_fPreAniTime = -1;
    private int m_fori = 0;
    private bool m_bStop = false;
    /// <summary>
    /// Time.time at which the current set started, the zero point for key-frame timing.
    /// </summary>
    private float m_BeginTime = 0;
    public float BeginTime
    {
        get { return m_BeginTime; }
    }

    private float m_tt;
    private bool m_AniPlaying = false;
    /// <summary>
    /// Normal speed saved by Pause; 0 means not paused.
    /// </summary>
    private float m_fTmpSpeed;
    /// <summary>
    /// Multiplier from SetAniState applied to clip speed and to key-frame timing.
    /// </summary>
    private float m_newSpeedRate = 1;

    private bool m_BossWaitEnd = false;
    /// <summary>
    /// Ensures methodWhenEnd fires once per state entry; cleared on each switch.
    /// </summary>
    private bool m_bEndSent = false;

    private Enemy m_Monster;

    void OnAniLoaded(UnityEngine.Object asset, object arg)
    {
        if (null == m_animation) return;
        if (null == asset) return;
        int nIndex = -1;
        AnimationClip clip = (AnimationClip)asset;

        //如果已经存在的，就不用加入了
        if (m_animation[clip.name] != null) return;//已经加过了

        //查找索引
        int i = 0;
        while (i < AniSets.Length)
        {
            //根据clip的名字来找对应的animset
            if (clip.name == AniSets[i].m_szAniClipName)
            {
                nIndex = i;
                break;
            }
            ++i;
        }
        // Clips whose name matches no AnimationSet are ignored.
        if (nIndex < 0)
        {
            //加载到一个不属于该动画控制器的资源，那么直接返回
            return;
        }


        m_animation.AddClip(clip, clip.name);
        if (AniSets[nIndex].bLoop)
        {
            m_animation[AniSets[nIndex].m_szAniClipName].wrapMode = UnityEngine.WrapMode.Loop;
        }
        else
        {
            m_animation[AniSets[nIndex].m_szAniClipName].wrapMode = UnityEngine.WrapMode.Once;
        }
        m_animation[AniSets[nIndex].m_szAniClipName].layer = AniSets[nIndex].nAniLayer;
        m_animation[AniSets[nIndex].m_szAniClipName].speed = AniSets[nIndex].normalspeed * m_newSpeedRate;

        // If Update already selected this set before its clip existed, Update could not start it,
        // so it is made the default clip and faded in here.
        if (m_lastAniSet == AniSets[nIndex])
        {
            m_animation.clip = clip;
            m_animation.CrossFade(m_lastAniSet.m_szAniClipName);
        }
        m_animation.SyncLayer(AniSets[nIndex].nAniLayer);
    }

    public bool BossWaitEnd
    {
        get { return m_BossWaitEnd; }
    }

    void BossWaitAniEnd()
    {
        m_BossWaitEnd = true;
    }

    //请求动画过来
    void RequestAnimation()
    {
        // Runs from Update while m_animation is null; once assigned it does not run again.
        m_animation = this.gameObject.GetComponent<Animation>();
        if (null == m_animation)
        {
            m_animation = this.gameObject.AddComponent<Animation>();
        }
        m_animation.wrapMode = UnityEngine.WrapMode.Loop;

        if (AniSets.Length <= 0) return;

        // Enemies (found in OnEnable) and opponents always animate; other characters stop
        // animating while their renderers are not visible.
        if (m_Monster != null || m_bIsOpponent)
        {
            //角色不需要剔除
            m_animation.cullingType = AnimationCullingType.AlwaysAnimate;
        }
        else
        {
            m_animation.cullingType = AnimationCullingType.BasedOnRenderers;
        }
        m_animation.playAutomatically = true;


        foreach (AnimationSet aniSet in AniSets)
        {
            if (!string.IsNullOrEmpty(aniSet.m_szAniClipName))
            {
                //先把动画片段加到动画控制器中
                ResourceManager.MyResMgr.AddRequest(aniSet.m_szAniClipName, "AnimationClip", OnAniLoaded, null, false, true);
            }
        }
    }

    // Use this for initialization
    public void Start()
    {
        // GetComponentsInChildren includes this object, so the list contains this PlayerAnimation
        // too; the callback loops skip or target it explicitly.
        scriptWithMethodWhenEnd = gameObject.GetComponentsInChildren<AnimateMsgAccepter>();
        m_fPreAniTime = -1;

        //play default bLoop===========
        if (AniSets != null && AniSets.Length >= 1)
        {
            // A looping first set becomes current without a switch; the loop block in Update
            // starts it once its clip is loaded.
            if (AniSets[0].bLoop)
            {
                m_BeginTime = Time.time;
                m_lastAniSet = AniSets[0];
                m_curState = AniSets[0].nState;
                m_newState = m_curState;
            }
        }
    }
    public void OnEnable()
    {
        m_Monster = this.gameObject.GetComponent<Enemy>();
    }

    private void PlaySound()
    {
        //判断玩家释放该动画状态时，是否有音效需要播放
        if (m_lastAniSet.m_playSound != null && m_lastAniSet.m_playSound.sound > 0)
        {
            // Looks up the config entry only for sound ids above 0; the default -1 means no sound.
            AudioConfig audio = AudioConfig.dic[m_lastAniSet.m_playSound.sound];
        }
    }

    void OnPlaySound(UnityEngine.Object clip, object arg)
    {
    }

    SkinnedMeshRenderer skin;
    void CheckCanShow()
    {
        if(null != m_animation)
        {
            if(skin == null)
            {
                skin = this.gameObject.GetComponent<SkinnedMeshRenderer>();
            }
            // Turns the SkinnedMeshRenderer on this object back on once the Animation is playing;
            // the renderer is cached lazily in skin.
            if (m_animation.isPlaying)
            {
                if (null != skin && skin.enabled == false)
                {
                    skin.enabled = true;
                }
            }
        }
    }

    bool canShow = false;
    // Update is called once per frame
    public void Update()
    {
        // Stop sets m_bStop; only SetAniState clears it.
        if (m_bStop) return;

        if (null == m_animation)
        {
            RequestAnimation();
        }

        // Negative targets are ignored, leaving the current animation in place.
        if (m_newState < 0) return;

        if (m_newState != m_curState)
        {
            bool bFind = false;
            int i = 0;
            // Linear search for the first set with the target id.
            for (; i < AniSets.Length; ++i)
            {
                if (AniSets[i].nState == m_newState)
                {
                    bFind = true;
                    break;
                }
            }
            if (bFind)
            {
                m_BeginTime = Time.time;
                if (m_newState != m_curState)
                {
                    m_animation.Stop();
                    m_animation.Rewind();
                }

                m_lastAniSet = AniSets[i];
                m_bEndSent = false;
                m_curState = m_newState;				
                // Resetting m_bEndSent and m_fPreAniTime lets key frames and the end callback fire
                // afresh for the new state.
                m_fPreAniTime = -1;

                if (m_animation[AniSets[i].m_szAniClipName] != null)
                {
                    m_animation[AniSets[i].m_szAniClipName].speed = AniSets[i].normalspeed * m_newSpeedRate;
                }

                if (AniSets[i].isShake && null != UnityEngine.Camera.main)
                {

                }

                // Only one-shot clips are faded in here; looping ones are started by the block
                // below, which sees nothing playing right after Stop.
                if (!m_lastAniSet.bLoop && m_animation[m_lastAniSet.m_szAniClipName] != null)
                {
                    m_animation.CrossFade(m_lastAniSet.m_szAniClipName);
                }
            }
            else
            {
                // An unknown id is still recorded as current so the search is not repeated every
                // frame; the previous set stays in m_lastAniSet and keeps driving LateUpdate.
                m_curState = m_newState;
            }
        }

        //反复发送bLoop状态
        if (m_lastAniSet != null && m_lastAniSet.bLoop &&
             m_animation[m_lastAniSet.m_szAniClipName] != null &&
            !m_animation.isPlaying)
        {
            // Restarts a looping set whenever nothing is playing, which covers late-loaded clips
            // and restarts after Stop.
            m_animation.CrossFade(m_lastAniSet.m_szAniClipName);
        }
    }
    public void SetLastAniTime(int state, float scale)
    {
        if (m_lastAniSet.nState != state) return;
        // Seeks by fraction of clip length, e.g. scale 0.5 on a 2-second clip sets time 1; ignored
        // unless state is the current set's.
        m_animation[m_lastAniSet.m_szAniClipName].time = m_animation[m_lastAniSet.m_szAniClipName].length * scale;
    }

    private AnimationSet FindAniSetByState(int ns)
    {
        for (int i = 0; i < AniSets.Length; ++i)
        {
            if (AniSets[i].nState == ns)
            {
                return AniSets[i];
            }
        }
        return null;
    }
    public void SetAniState(int nState, bool bStop = false, bool bResetCurState = false,float speedrate=1)
    {
        m_bStop = false;
        if (bStop && null != m_animation)
        {
            m_animation.Stop();
            m_animation.Rewind();
        }

        if (bResetCurState)
        {
            // Setting m_curState to -1 makes Update replay nState even if it is already current.
            m_curState = -1;
        }

        m_newState = nState;
        // The rate takes effect on the next switch in Update, not on the clip already playing.
        m_newSpeedRate = speedrate;
    }
    public void UpdateAniSpeed(int state, float speed)
    {
        bool bFind = false;
        int i = 0;
        for (; i < AniSets.Length; ++i)
        {
            if (AniSets[i].nState == m_curState)
            {
                bFind = true;
                break;
            }
        }

        // Changes the playing clip's speed only when state is current; m_newSpeedRate is not
        // updated, so LateUpdate's key-frame timing and the next switch still use the old rate.
        if (bFind && m_curState == state && m_animation[AniSets[i].m_szAniClipName] != null)
        {
            m_animation[AniSets[i].m_szAniClipName].speed = AniSets[i].normalspeed * speed;
        }
    }
    public int GetAniState()
    {
        return this.m_curState;
    }
    public EffectSet GetEffectSetById(int id)
    {
        // Returns null when id is at or past the end of the current set's effect list.
        if (m_lastAniSet.m_efSet.Length <= id) return null;

        return m_lastAniSet.m_efSet[id];
    }
    public float GetLastAniWalkSpeedFactor()
    {
        if (m_lastAniSet != null && m_lastAniSet.m_WalkSpeedFactor != 0)
        {
            return m_lastAniSet.m_WalkSpeedFactor;
        }
        return 1;
    }
    public float GetLastAniWalkFriction()
    {
        // Friction is returned only when the walk speed factor is non-zero; otherwise 4.8, the
        // field default.
        if (m_lastAniSet != null && m_lastAniSet.m_WalkSpeedFactor != 0)
        {
            return m_lastAniSet.m_WalkFriction;
        }
        return 4.8f;
    }

    public JumpArg LastAniJumpArgs
    {
        get
        {
            if (m_lastAniSet != null)
            {
                return m_lastAniSet.jumpArg;
            }
            return null;
        }
    }
    public void Stop()
    {
        m_animation.Stop();
        // Update then does nothing until SetAniState is called; LateUpdate keeps running.
        m_bStop = true;        
    }

    public AnimationSet LastAniSet
    {
        get 
        {
            return m_lastAniSet;
        }
    }

    public void LateUpdate()
    {
        CheckCanShow();
        if (m_lastAniSet != null)
        {		
            // Estimated clip time: elapsed seconds times the set's speed and the rate, e.g. 0.5 s
            // at speed 2 and rate 1 gives 1.0.
            m_tt = (Time.time - m_BeginTime) * m_lastAniSet.normalspeed * m_newSpeedRate;
            for (m_fori = 0; m_fori < m_lastAniSet.m_KeyFrame.Length; m_fori++)
            {
                // A key frame fires when the previous and current estimates straddle it, once per
                // crossing: with a key at 0.5, estimates of 0.45 then 0.52 fire it on the second
                // frame only.
                if (m_fPreAniTime < m_lastAniSet.m_KeyFrame[m_fori].m_fKeyTime && m_tt >= m_lastAniSet.m_KeyFrame[m_fori].m_fKeyTime && scriptWithMethodWhenEnd != null)
                {

                    foreach (AnimateMsgAccepter sm in scriptWithMethodWhenEnd)
                    {
                        if (sm is PlayerAnimation)
                            continue;
                        sm.Invoke(m_lastAniSet.m_KeyFrame[m_fori].m_MethodToDo, 0);
                    }

                }				
            }
            // Sent once per state when the clip exists but has stopped playing and an end method
            // is named.
            if (m_animation != null && !m_bEndSent && m_animation[m_lastAniSet.m_szAniClipName] != null && !m_animation.isPlaying && scriptWithMethodWhenEnd != null && m_lastAniSet.methodWhenEnd != string.Empty)
            {
                m_bEndSent = true;
                foreach (AnimateMsgAccepter sm in scriptWithMethodWhenEnd)
                {
                    if (null != sm)
                    {
                        // BossWaitAniEnd goes only to PlayerAnimation components, setting
                        // BossWaitEnd; every other end method goes only to the other accepters.
                        if (m_lastAniSet.methodWhenEnd == "BossWaitAniEnd")//怪物BOSS出场动画结束后触发
                        {
                            if (sm is PlayerAnimation)
                            {
                                sm.Invoke(m_lastAniSet.methodWhenEnd, 0);
                            }
                            else
                                continue;
                        }
                        else//此处为怪物的动作
                        {
                            if (sm is PlayerAnimation)
                                continue;
                            sm.Invoke(m_lastAniSet.methodWhenEnd, 0);
                        }
                    }
                }
            }
            m_fPreAniTime = m_tt;
        }
    }
    public void Pause()
    {
        // First call stores the normal speed and cuts it to a hundredth, e.g. 1.0 to 0.01; repeat
        // calls only reapply it. The set's own normalspeed is changed, so LateUpdate's key-frame
        // timing slows too.
        if (m_fTmpSpeed == 0)
        {
            m_fTmpSpeed = m_lastAniSet.normalspeed;
            m_lastAniSet.normalspeed = m_fTmpSpeed / 100;
        }
        m_animation[m_lastAniSet.m_szAniClipName].speed = m_lastAniSet.normalspeed;
    }
    public void Continue()
    {
        // Restores the stored speed and clears m_fTmpSpeed so Pause can run again.
        if (m_fTmpSpeed != 0)
        {
            m_lastAniSet.normalspeed = m_fTmpSpeed;
            m_animation[m_lastAniSet.m_szAniClipName].speed = m_lastAniSet.normalspeed;
            m_fTmpSpeed = 0;
        }
    }
    public void RandomIdleAction()
    {
        // Range(1, 100) yields 1 to 99, so index 0 comes up on 50 of 99 rolls; AniSets needs at
        // least two entries.
        int randomIndex = UnityEngine.Random.Range(1, 100) <= 50 ? 0 : 1;

        m_BeginTime = Time.time;

        m_lastAniSet = AniSets[randomIndex];

        if (m_animation[AniSets[randomIndex].m_szAniClipName] != null)
        {
            m_animation.CrossFade(AniSets[randomIndex].m_szAniClipName);
        }

        // m_curState -1 with the chosen state as target makes the next Update run its full switch
        // for that set.
        m_curState = -1;
        m_newState = AniSets[randomIndex].nState;
    }
    public int GetRandomIdleAction()
    {
        return UnityEngine.Random.Range(1, 100) <= 50 ? 0 : 1;
    }
    public void AniPlay()
    {
        m_AniPlaying = true;
    }
}
