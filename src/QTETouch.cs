/*
 * A timed tap target for a quick-time event. It reports a hit with a timing score through one
 * callback, or a miss through another if its life runs out untapped. A single touched flag makes
 * sure only one of these outcomes can happen. Both the timer and the tap response do nothing
 * unless the game is in the run state.
 */
using System.Linq;
using UnityEngine;

public class QTETouch : MonoBehaviour
{
    public delegate void QTETOUCH(int index, int type, Vector3 position, float rate = 0);
    public delegate void QTEMISS(int id, int type );

    public QTETOUCH QTE_BOSS_Event;

    public QTEMISS QTE_Miss_Event;

    public int myTouchType = 0;

    public int index = 0;

    float startTime = 0f;  //初始时间
    public float lifeTime = 0f;//持续时间

    public int needClickNums = 0;

    bool touched = false; 

    /// <summary>
    /// Only the hit callback is set here; the miss callback has to be assigned separately or misses
    /// are not reported.
    /// </summary>
    public void InitQTETouch(QTETOUCH _QTE_BOSS_Event)
    {
        this.QTE_BOSS_Event = _QTE_BOSS_Event;
    }

    void OnEnable()
    {
        // The lifetime timer restarts each time the object is enabled.
        startTime = Time.time;
    }

    void Update()
    {
        if (GameManager.self.state == GameState.run)
        {
            if (touched == true)
                return;
            // The deadline is lifeTime scaled by the current time scale, counted from when the
            // object was enabled.
            if (Time.time > startTime + lifeTime * Time.timeScale)
            {
                if(QTE_Miss_Event!=null)
                    this.QTE_Miss_Event.Invoke(index, myTouchType);
                // The object destroys itself only when it misses; after a tap it stays until
                // DestroySelf is called.
                GameObject.Destroy(gameObject);
            }
        }
    }

    public void OnClickQTE()
    {
        if (GameManager.self.state == GameState.run)
        {
            if (touched == true)
                return;
            // The flag is set before the callback runs, so the callback cannot cause a second hit,
            // and Update stops checking for a miss.
            touched = true;

            if (myTouchType == 1)
            {
                this.QTE_BOSS_Event.Invoke(index, myTouchType, transform.localPosition, RateTouch());
            }
            else if (myTouchType == 2)
            {
                // Type 2 always reports a rate of 0, while types 1 and 3 report a timing score.
                this.QTE_BOSS_Event.Invoke(index, myTouchType, transform.localPosition, 0);
            }
            else if (myTouchType == 3)
            {
                this.QTE_BOSS_Event.Invoke(index, myTouchType, transform.localPosition, RateTouch());
            }
        }
    }

    public void DestroySelf()
    {
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// The score falls from 1 when the target appears to 0 at its deadline. For example, with
    /// lifeTime 2 and timeScale 1, a tap after 0.5 s gives 1 - 0.25 = 0.75.
    /// </summary>
    float RateTouch()
    {
        float OffsetTime = (Time.time - startTime) / (lifeTime * Time.timeScale);
        OffsetTime = 1f - OffsetTime;
        return OffsetTime;
    }

    public void  Color1End()
    {

        // The current colour tween is removed before a new yellow-to-red one is added that lasts a
        // quarter of the scaled lifetime.
        GameObject.Destroy(GetComponent<TweenColor>());

        TweenColor tt = gameObject.AddComponent<TweenColor>();
        tt.from = new Color32(255, 255, 0, 255);
        tt.to = new Color32(255, 0, 0, 255);
        tt.duration = lifeTime * Time.timeScale * 0.25f;
        tt.ignoreTimeScale = false;
        tt.Play();
    }

    public void Color2End()
    {
        GameObject.Destroy(GetComponent<TweenColor>());
    }

    public void DoShake()
    {
        MainCameraMgr.Instance.cameraShake.DoShake();
        // The target sits in UI space, so its position goes to screen coordinates through the UI
        // camera and then into the world through the main camera before the hit effect is placed.
        Vector2 pos = ToolsUseful.GetScreenPos(this.transform.position, MainCameraMgr.Instance.cameraUI);
        Vector3 worlpos = ToolsUseful.GetWorldPos(pos, Camera.main);
        OneShotEffectMgr.Instance().OneShotParticleEffect(ToolsUseful.Hash(
                    "name", "QTEStrike_hit_01",
                    "folder", "Particle/Bullet",
                    "position", worlpos), null, null);
    }
}
