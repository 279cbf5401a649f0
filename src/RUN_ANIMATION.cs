/*
 * Plays animation clips picked by a one-based index from a list set in the inspector, and spawns
 * each set's timed particle effects when its clip starts. Awake registers the clips with an
 * Animation component. StartAnim cross-fades into the chosen clip and PlayAnim switches at once;
 * both store the chosen set in curRAnimSet before the shared playback helpers read it.
 */
using UnityEngine;
using System.Collections;

public class RunAnimation : MonoBehaviour
{
    [HideInInspector]
    public RunAnimationSet curRAnimSet;
    public RunAnimationSet[] myRAnimSets;
    public Animation myAnimation;
    Enemy myEnemy;
    RunSkill myRunSkill;

    void Awake()
    {
        SetAnimation();
    }

    void Start ()
    {
        myEnemy = GetComponent<Enemy>();
        myRunSkill = GetComponent<RunSkill>();
    }
	
	void Update ()
    {
    }

    void SetAnimation()
    {
        // Setup runs only when myAnimation is unassigned; an Animation already assigned here is
        // left as it is, and no clips are added to it.
        if (myAnimation == null)
        {
            if (null == gameObject.GetComponent<Animation>())
            {
                myAnimation = gameObject.AddComponent<Animation>();
            }
            else
            {
                myAnimation = gameObject.GetComponent<Animation>();
            }

            myAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
            myAnimation.playAutomatically = true;
            myAnimation.wrapMode = WrapMode.Loop;

            if (myRAnimSets.Length > 0)
            {
                foreach (RunAnimationSet RAS in myRAnimSets)
                {
                    if (RAS.m_szAniClip != null)
                    {
                        // Clips are keyed by their asset name, which the playback methods later
                        // use to find them.
                        myAnimation.AddClip(RAS.m_szAniClip, RAS.m_szAniClip.name);

                        // bLoop sets each clip's wrap mode, overriding the component-wide Loop
                        // default set above.
                        if (RAS.bLoop)
                        {
                            myAnimation[RAS.m_szAniClip.name].wrapMode = WrapMode.Loop;
                        }
                        else
                        {
                            myAnimation[RAS.m_szAniClip.name].wrapMode = WrapMode.Once;
                        }
                    }
                }
            }
        }
    }

    public void SetStateAnim()
    {
        myAnimation.CrossFade(curRAnimSet.m_szAniClip.name);
        if (curRAnimSet.m_efSet.Length > 0)
        {
            for (int i = 0; i < curRAnimSet.m_efSet.Length; i++)
            {
                // Each effect gets its own coroutine, so all delays count from this call; delays
                // 0.5 and 1.0 spawn effects at 0.5s and 1.0s.
                StartCoroutine(GenerateEffect(curRAnimSet.m_efSet[i].particle, curRAnimSet.m_efSet[i].delayTime));
            }
        }
    }
    public void PlayStateAnim()
    {
        myAnimation.Play(curRAnimSet.m_szAniClip.name);
        if (curRAnimSet.m_efSet.Length > 0)
        {
            for (int i = 0; i < curRAnimSet.m_efSet.Length; i++)
            {
                StartCoroutine(GenerateEffect(curRAnimSet.m_efSet[i].particle, curRAnimSet.m_efSet[i].delayTime));
            }
        }
    }

    IEnumerator GenerateEffect(GameObject effect, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        Instantiate(effect);
    }

    public void StartAnim(int id)  {
        if(myRAnimSets.Length == 0){
            return;
        }
        
    	// id is one-based, so id 1 selects myRAnimSets[0]. An entry with no clip is skipped, and
    	// the previous set stays current.
    	if(myRAnimSets[id-1].m_szAniClip != null){
            curRAnimSet = myRAnimSets[id-1];
            SetStateAnim();
        }
    }

    public void PlayAnim(int id)  {
        if(myRAnimSets.Length == 0){
            return;
        }
        
    	// Same selection as StartAnim, but Play cuts to the clip with no blending.
    	if(myRAnimSets[id-1].m_szAniClip != null){
            curRAnimSet = myRAnimSets[id-1];
            PlayStateAnim();
        }
    }
}
