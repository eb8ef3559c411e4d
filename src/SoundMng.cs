/*
 * Tracks background music and sound effect requests, and the global sound volume. Play calls
 * record state and start an asynchronous load through AssetMng unless the clip is already cached.
 * Finished clips enter the cache through AddCache. CreateNew reuses the existing manager after
 * stopping music and emptying the cache.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理:背景音乐与音效的加载缓存、播放状态和音量
/// </summary>
public class SoundMng
{
    protected Dictionary<string, AudioClip> soundCache = new Dictionary<string, AudioClip>();
    /// <summary>
    /// 当前背景音乐与剩余播放次数(0为循环)
    /// </summary>
    protected string curBGM = string.Empty;
    protected int bgmTimes = 0;
    protected bool isPlayingBGM = false;
    protected bool needRePlay = true;
    /// <summary>
    /// 当前总音量(语音时压到0)
    /// </summary>
    protected float curAllVoiceValue = 1f;
    /// <summary>
    /// 最近一次播放的音效
    /// </summary>
    protected string lastSound = string.Empty;

    public const string DUNGEON_WIN = "music\\dungeon_win";
    public const string DUNGEON_FAIL = "music\\dungeon_fail";

    public static SoundMng CreateNew()
    {
        if (GameCenter.soundMng == null)
        {
            return new SoundMng();
        }
        // Stopping music and dropping cached clips prepares the reused manager for a fresh start.
        GameCenter.soundMng.StopPlayBGM();
        GameCenter.soundMng.CleanLoadedSoundAssets();
        return GameCenter.soundMng;
    }

    /// <summary>
    /// 加载完成的声音放入缓存
    /// </summary>
    public void AddCache(string _name, AudioClip _clip)
    {
        soundCache[_name] = _clip;
    }

    public void CleanLoadedSoundAssets()
    {
        soundCache.Clear();
    }

    protected void Load(string _name)
    {
        // Skips empty names, cached clips and a missing asset manager.
        if (string.IsNullOrEmpty(_name) || soundCache.ContainsKey(_name) || AssetMng.instance == null) return;
        AudioLoader loader = new AudioLoader();
        loader.kName = _name;
        // Backslashes become slashes before the path is built: music\dungeon_win becomes
        // music/dungeon_win.
        AssetMng.instance.LoadAsset<AudioClip>(AssetMng.GetPathWithExtension(_name.Replace('\\', '/'), AssetPathType.PersistentDataPath), (x, y) =>
        {
            loader.bLoaded = true;
            // The second argument is true when the load did not succeed.
            loader.OnLoaded(x, y != EResult.Success);
        });
    }

    public void PlayBGM(string _name, int _times)
    {
        curBGM = _name;
        bgmTimes = _times;
        // Each new play re-arms automatic replay, ending any earlier CancelRePlay.
        needRePlay = true;
        isPlayingBGM = true;
        Load(_name);
    }

    /// <summary>
    /// 进入场景或登录时重新播放当前背景音乐
    /// </summary>
    public void AutoPlayBGM()
    {
        // Does nothing when no music is recorded or after CancelRePlay.
        if (string.IsNullOrEmpty(curBGM) || !needRePlay) return;
        PlayBGM(curBGM, bgmTimes);
    }

    /// <summary>
    /// 不再自动重播背景音乐
    /// </summary>
    public void CancelRePlay()
    {
        needRePlay = false;
    }

    public void StopPlayBGM()
    {
        isPlayingBGM = false;
    }

    public void PlaySound(string _name, float _volume, bool _isLoop, bool _isOnly, int _times)
    {
        // With _isOnly set, a repeat of the last sound name is dropped, so a second DungeonWin in
        // a row returns at once.
        if (_isOnly && lastSound == _name) return;
        lastSound = _name;
        Load(_name);
    }

    public void DungeonWin()
    {
        PlaySound(DUNGEON_WIN, 1f, false, true, 1);
    }

    public void DungeonFail()
    {
        PlaySound(DUNGEON_FAIL, 1f, false, true, 1);
    }

    /// <summary>
    /// 设置总音量(录音、播放语音时压到0);_save 为真时写入系统设置
    /// </summary>
    public void SetCurAllVoiceValue(float _value, bool _save)
    {
        // Clamped to 0..1: 1.3 becomes 1 and -0.2 becomes 0.
        curAllVoiceValue = Mathf.Clamp01(_value);
        NGUITools.soundVolume = curAllVoiceValue;
        if (_save) SettingsMng.soundEffectVolume = curAllVoiceValue;
    }

    /// <summary>
    /// 按系统设置的音量(乘以 _scale)恢复
    /// </summary>
    public void SetCurAllVoiceValueAlongSystemSetting(float _scale, bool _save)
    {
        // A setting of 0.8 with a scale of 0.5 gives 0.4.
        SetCurAllVoiceValue(SettingsMng.soundEffectVolume * _scale, _save);
    }
}
