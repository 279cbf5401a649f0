/*
 * Runs the loading screen while a scene loads. ChangeSceneTest shows a random tip, starts the dots
 * animation and requests a random hero model as the running figure, then starts StartLoading.
 * StartLoading clears the object pool and loads the scene with activation held back. The bar
 * climbs one percent per frame, then activation is allowed and the finish event fires. After the
 * optional delay and the end of loading, RealLoadingFinish stops the coroutines, hides the frame
 * and fires the real-finish event.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
/// <summary>
/// LoadingCanvas显示及加载进度条控制类
/// </summary>
public class LoadingFrame : IFrame
{
    /// <summary>
    /// 控制加载进度条的Text和进度条
    /// </summary>
    private int toProgress;
    /// <summary>
    /// Counts one step per frame toward toProgress so the bar climbs smoothly instead of
    /// jumping.
    /// </summary>
    private int displayProgress;

    public UIProgressBar loadingProgress;
    public UILabel _lbDots;
    public UILabel _lbTips;

    public ExhibitRoleAI _runningMan;//跑动的主角

    //延迟加载场景(秒)
    //不同的场景需要设定不同的时间，为了让资源全部加载到
    private float loading_Delay = 0F;

    /// <summary>
    /// 跑动的主角
    /// </summary>
    public Vector3 _vec3RunningManInitRotate = Vector3.zero;

    /// <summary>
    /// 跑动的主角的索引 [1~4]
    /// </summary>
    public int _nRunningManIndexStart = 1;
    public int _nRunningManIndexEnd = 4;

    public override void OnLoad()
    {
        base.OnLoad();
        if (tips.dic.Count == 0)
        {
            tips.load();
        }
    }

    /// <summary>
    /// 相比于原谅的使用wait asyn 会导致process 卡在0.7的地方。加入了delay时间，提供时间缓冲
    /// </summary>
    /// <param name="_sceneName">Scene name.</param>
    /// <param name="_loading_delay">Loading delay.</param>
    public void ChangeSceneTest(string _sceneName, float _loading_delay = 0F)
    {
        loading_Delay = _loading_delay;

        InitTips();
        StartCoroutine(DotsAnim());
        InitRunningManEx();

        StartCoroutine(StartLoading(_sceneName));
    }


    IEnumerator StartLoading(string _sceneName)
    {
        ObjectPool.Instance().Clear();

        // Activation is held off so the bar can finish climbing before the new scene replaces this
        // one.
        AsyncOperation op = Application.LoadLevelAsync(_sceneName);
        op.allowSceneActivation = false;

        // Unity stops reporting progress at 0.9 while activation is held off, so this loop ends
        // there.
        while (op.progress < 0.9f)
        {
            // For example, progress 0.45 gives 45; if 30 is shown, the bar needs 15 frames to
            // reach it.
            toProgress = (int)(op.progress * 100);

            while (displayProgress < toProgress)
            {
                displayProgress += 1;
                SetProgressBar(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }

        // The climb from about 90 to 100 is visual only; the scene is already loaded to 0.9.
        toProgress = 100;
        while (displayProgress < toProgress)
        {
            displayProgress += 1;
            SetProgressBar(displayProgress);
            yield return new WaitForEndOfFrame();
        }
        op.allowSceneActivation = true;

        if (GlobalDelegate.Instacne().On_Loading_Finish_Event != null)
        {
            GlobalDelegate.Instacne().On_Loading_Finish_Event();
        }

        if (loading_Delay > 0)
        {
            yield return new WaitForSeconds(loading_Delay);
        }

        while (!op.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        RealLoadingFinish();
    }

    public void RealLoadingFinish()
    {
        Debug.LogWarning("<color=orange>[Warning]</color>---**************RealLoadingFinish****************");

        // This also ends DotsAnim, whose loop never exits by itself.
        StopAllCoroutines();

        Hide();

        if (GlobalDelegate.Instacne().On_Loading_Real_Finish_Event != null)
        {
            GlobalDelegate.Instacne().On_Loading_Real_Finish_Event();
        }
    }

    IEnumerator loading(string _name)
    {
        ObjectPool.Instance().Clear();
        AsyncOperation op = Application.LoadLevelAsync(_name);
        op.allowSceneActivation = false;

        while (op.progress < 0.9f)
        {
            SetProgressBar((int)(op.progress * 100));
            yield return new WaitForFixedUpdate();
        }

        SetProgressBar(100);
        yield return new WaitForFixedUpdate();

        op.allowSceneActivation = true;
    }

    void SetProgressBar(int _precent)
    {
        // Maps a percent onto the bar's 0 to 1 range, e.g. 45 gives 0.45.
        loadingProgress.value = _precent / 100f;
    }

    /// <summary>
    /// Cycles through one, two and three dots at 0.2 s per step, then clears and starts over.
    /// </summary>
    IEnumerator DotsAnim()
    {
        int nIndex = 0;
        _lbDots.text = string.Empty;
        while (true)
        {
            _lbDots.text += ".";
            nIndex++;
            yield return new WaitForSeconds(0.2f);
            if (nIndex == 3)
            {
                _lbDots.text = string.Empty;
                nIndex = 0;
            }
        }
    }

    void InitTips()
    {
        if (tips.dic.Count == 0)
        {
            _lbTips.text = "Loading";
            return;
        }

        // The int Range excludes its maximum, so the key is between 1 and Count; with 5 tips it is
        // 1 to 5.
        int _radom = UnityEngine.Random.Range(1, tips.dic.Count + 1);
        _lbTips.text = Localization.Get(tips.dic[_radom].tipscontent);
    }

    List<int> _lstHeros = new List<int>();
    void InitRunningMan()
    {
        if (_lstHeros.Count == 0 && Hero.dic.Count > 0)
        {
            foreach (var kv in Hero.dic)
            {
                _lstHeros.Add(kv.Key);
            }
        }

        if (_lstHeros.Count == 0)
        {
            return;
        }

        int _index = UnityEngine.Random.Range(0, _lstHeros.Count);
        int _heroId = _lstHeros[_index];

        _runningMan._actionAfterLoad = (Transform role) =>
        {
            Animator anim = role.GetComponentInChildren<Animator>();
            if (anim != null)
            {
                anim.SetBool("IsLoadingRun", true);
            }

        };
        _runningMan.InitEx(_heroId, HeroInfo.Instance(), PetInfo.Instance());
    }
    int _lastHeroId;
    GameObject _goLastRunningMan;
    void InitRunningManEx()
    {
        // Hero ids are copied from Hero.dic once and reused on later loads.
        if (_lstHeros.Count == 0 && Hero.dic.Count > 0)
        {
            foreach (var kv in Hero.dic)
            {
                _lstHeros.Add(kv.Key);
            }
        }

        if (_lstHeros.Count == 0)
        {
            return;
        }

        int _index = UnityEngine.Random.Range(0, _lstHeros.Count);
        int _heroId = _lstHeros[_index];
        Debug.LogWarning("<color=orange>[Warning]</color>---Loading Load Hero : " + _heroId);

        // When the same hero comes up and its model still exists, the model is kept and not
        // requested again.
        if (_lastHeroId == _heroId && _goLastRunningMan != null)
        {
            return;
        }

        if (_goLastRunningMan != null)
        {
            Destroy(_goLastRunningMan);
            _goLastRunningMan = null;
        }

        string _heroProfeb = Hero.dic[_heroId].heroProfeb;
        ResourceManager.MyResMgr.AddRequest(_heroProfeb, "Prefabs/RoleExhibit", OnLoadRole);
        // The id is recorded at request time, before OnLoadRole receives the model.
        _lastHeroId = _heroId;
    }

    void OnLoadRole(UnityEngine.Object assert, System.Object arg)
    {
        if (assert == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---assert is null !!!!");
            return;
        }

        GameObject go = Instantiate(assert) as GameObject;
        // The model is placed at the running figure's origin at unit scale, and its world rotation
        // is set from _vec3RunningManInitRotate.
        go.transform.parent = _runningMan.transform;

        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.eulerAngles = _vec3RunningManInitRotate;

        _goLastRunningMan = go;

        Animator anim = go.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            anim.SetBool("IsLoadingRun", true);
        }
    }
}
