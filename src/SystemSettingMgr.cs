/*
 * Holds the player's on/off settings as one bit field, loaded from PlayerPrefs when the singleton
 * is first created and saved again on every change. Changing the Music or SoundEffect toggle is
 * pushed to AudioManager, and SoundEffect also goes to NGUI sound. After any change, the whole
 * AudioListener is paused when both toggles are off, and then the change is raised to subscribers
 * of the nested event.
 */
using UnityEngine;

public class SystemSettingMgr
{
    private static SystemSettingMgr _Instance;
    /// <summary>
    /// Bit field of SystemSettingToggle values, combined and tested through ToolsUseful.
    /// </summary>
    private int _nSettingToggle;

    public SystemSettingMgrEvent _event = new SystemSettingMgrEvent();

    #region DATAS
    /// <summary>
    /// Private, so the only instance is the one Instance creates, which reads the saved settings
    /// first.
    /// </summary>
    private SystemSettingMgr()
    {
        LoadConfig();
    }
    public static SystemSettingMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new SystemSettingMgr();
            }
            return _Instance;
        }
    }

    public void SetToggleValue(SystemSettingToggle eType, bool bValue)
    {
        if (bValue)
        {
            _nSettingToggle = ToolsUseful.BitAdd(_nSettingToggle, (int)eType);
        }else{
            _nSettingToggle = ToolsUseful.BitRemove(_nSettingToggle, (int)eType);
        }
        // Saved before the audio is changed, so the stored value matches even if a later step
        // throws.
        SaveToggleConfig();

        switch (eType)
        {
            // Turning music off also stops the track that is playing, not just later ones.
            case SystemSettingToggle.Music:
                AudioManager.instance.EnablePlayMusic = bValue;
                if (!bValue)
                {
                    AudioManager.instance.StopMusic();
                }
                break;
            case SystemSettingToggle.SoundEffect:
                AudioManager.instance.EnablePlayEffectSound = bValue;
                NGUITools.NguiSoundPaused = !bValue;
                break;
        }

        // Checked from the stored bits after every change: with music off and sound on the
        // listener plays, and turning sound off too pauses it.
        if (!GetToggleValue(SystemSettingToggle.Music) && !GetToggleValue(SystemSettingToggle.SoundEffect))
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
        _event.OnToggleValueChangedEvent(eType, bValue);
    }

    public bool GetToggleValue(SystemSettingToggle eType)
    {
        return ToolsUseful.BitContain(_nSettingToggle, (int)eType);
    }

    /// <summary>
    /// Copies only the two audio flags to AudioManager; it leaves AudioListener.pause and NGUI
    /// sound as they are.
    /// </summary>
    public void GameStartInit()
    {
        AudioManager.instance.EnablePlayMusic = Instance.GetToggleValue(SystemSettingToggle.Music);
        AudioManager.instance.EnablePlayEffectSound = Instance.GetToggleValue(SystemSettingToggle.SoundEffect);
    }

    private void LoadConfig()
    {
        if (PlayerPrefs.HasKey("PlayerSaveKey_SettingToggle"))
        {
            _nSettingToggle = PlayerPrefs.GetInt("PlayerSaveKey_SettingToggle");
        }else{
            // Used when nothing has been saved yet; it is not written to PlayerPrefs until a
            // toggle changes.
            _nSettingToggle = 3;
        }
    }

    private void SaveToggleConfig()
    {
        PlayerPrefs.SetInt("PlayerSaveKey_SettingToggle", _nSettingToggle);
    }
    #endregion

    #region EVENT
    public class SystemSettingMgrEvent
    {
        // values
        public delegate void OnToggleValueChanged(SystemSettingToggle eType, bool bCurValue);
        public event OnToggleValueChanged _eventOnToggleValueChanged;

        public void OnToggleValueChangedEvent(SystemSettingToggle eType, bool bCurValue)
        {
            if (_eventOnToggleValueChanged != null)
            {
                _eventOnToggleValueChanged(eType, bCurValue);
            }
        }
    }
    #endregion
}
