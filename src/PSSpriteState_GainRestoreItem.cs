/*
 * Tints the status sprite with a set colour, fades it in and then out using two chained coroutines
 * on the entity, and then leaves the state. It returns to the previous state if the entity asks
 * for that, and otherwise goes to None; Exit resets the entity and clears that request.
 */
using UnityEngine;
using System;

/* 这个类定义了表情的功能状态
 */

[Serializable]
public class PSSpriteState_GainRestoreItem : FSMState<PlayerStatusSprite, PlayerStatusSprite.States> {

    public Color _colorTo = Color.blue;
    public float _fFadeInDuration = 0.5f;
    public float _fFadeOutDuration = 0.5f;

	public override PlayerStatusSprite.States StateID {
		get { return PlayerStatusSprite.States.GainRestoreItem; }
	}

	public override void Enter() {
		base.Enter();

		entity.sprite.color = _colorTo;
		// The fade-out starts only from the fade-in's completion callback, so the state change
		// happens after both fades have run back to back.
		entity.StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(_fFadeInDuration, entity.sprite, true, () => {
			entity.StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(_fFadeOutDuration, entity.sprite, false, () => {
                if (entity.IsNeedToReverseState) {
                    entity.RevertToPreviousState();
                } else {
                    entity.ChangeState(PlayerStatusSprite.States.None);
                }
			}, 0));
		}, 0));
	}

    public override void Exit() {
		base.Exit();
        entity.Reset();
        entity.IsNeedToReverseState = false;
    }
}
