/*
 * Sprays a number of blood sprite clones at random spots around the status sprite, fades each one
 * out, and leaves the state after the fade time has passed. Enter creates the clones and starts
 * the countdown, Execute runs the countdown, and Exit destroys the clones and resets the entity.
 */
using UnityEngine;
using System.Collections;
using System;

/* 这个类定义了表情的爆碎状态
 */

[Serializable]
public class PSSpriteState_SplashBlood : FSMState<PlayerStatusSprite, PlayerStatusSprite.States> {

    public UIBasicSprite _prefabSplashBlood;
    public int _nAppearCount = 4;
    public float _fSplashDisappearDuration = 1f;

	private float _fCurLeftTime;

	private ArrayList _lstBlood = new ArrayList(); //鲜血集合

	public override PlayerStatusSprite.States StateID {
		get { return PlayerStatusSprite.States.SplashBlood; }
	}
	
	public override void Enter() {
        // If the prefab is missing, Enter returns before base.Enter, so no clones are made and the
        // countdown is not reset.
        if (ToolsUseful.CheckNull(_prefabSplashBlood, "PrefabSplashBlood Is Null !!!!!!")) return;

		base.Enter();

        _lstBlood.Clear();

        // Only x and y are replaced for each clone, so z keeps the entity's world z and is then
        // used as a local z.
        Vector3 stPos = entity.transform.position;
        // The bounds are half the screen size on each side of the entity, so a 1280x720 screen
        // gives x in -640..640 and y in -360..360.
        float fHalfX = Screen.width / 2;
        float fHalfY = Screen.height / 2;
        
        for (int i = 0; i < _nAppearCount; i++) {
            UIBasicSprite spriteClone = GameObject.Instantiate(_prefabSplashBlood,
                                                                entity.transform.position,
                                                                Quaternion.identity) as UIBasicSprite;
            spriteClone.transform.parent = entity.transform;
            stPos.x = UnityEngine.Random.Range(-fHalfX, fHalfX);
            stPos.y = UnityEngine.Random.Range(-fHalfY, fHalfY);
            spriteClone.transform.localPosition = stPos;

            entity.StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(_fSplashDisappearDuration, spriteClone, false));
            _lstBlood.Add(spriteClone); //添加一个喷涌的鲜血	
		}
        // The countdown matches the fade length, so the state leaves as the clones finish fading.
        _fCurLeftTime = _fSplashDisappearDuration;
	}
	
    public override void Execute() {
        base.Execute();
        _fCurLeftTime -= Time.deltaTime;
        
        if (_fCurLeftTime <= 0) {
            entity.ChangeState(PlayerStatusSprite.States.None);
        }
    }

    public override void Exit() {
		base.Exit();
        entity.Reset();

        // The clones are parented to the entity, so they must be destroyed here or they would stay
        // on it after the state ends.
        for (int i = 0; i < _lstBlood.Count; i++) {
            UIBasicSprite spritebLOOD = (UIBasicSprite)_lstBlood[i];
            GameObject.Destroy(spritebLOOD.gameObject);
        }
		_lstBlood.Clear();

        entity.IsNeedToReverseState = false;
    }
}
