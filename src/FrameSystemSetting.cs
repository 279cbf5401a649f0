/*
 * Binds two switches to the music and sound-effect toggles held by SystemSettingMgr. OnLoad reads
 * the stored values into the switches, and each switch callback writes its new value straight back
 * to the manager.
 */
using UnityEngine;

public class FrameSystemSetting : IFrame
{
    public Elem_Switch _switchMusic;
    public Elem_Switch _switchSoundEffect;

    public override void OnLoad()
    {
        base.OnLoad();

        Init();
    }

    private void Init()
    {
        _switchMusic.Init(SystemSettingMgr.Instance.GetToggleValue(SystemSettingToggle.Music), OnSwitchMusic);
        _switchSoundEffect.Init(SystemSettingMgr.Instance.GetToggleValue(SystemSettingToggle.SoundEffect), OnSwitchSoundEffect);
    }

    private void OnSwitchMusic(bool bSwitch)
    {
        SystemSettingMgr.Instance.SetToggleValue(SystemSettingToggle.Music, bSwitch);
    }

    private void OnSwitchSoundEffect(bool bSwitch)
    {
        SystemSettingMgr.Instance.SetToggleValue(SystemSettingToggle.SoundEffect, bSwitch);
    }

    public void OnBnClickClose()
    {
        Hide();
    }

    /// <summary>
    /// Logs out through the current SDK.
    /// </summary>
    public void OnBnClickChangeAccount()
    {
        SDKEventMgr.Instance.CurSDK.OnLogout();
    }
}
