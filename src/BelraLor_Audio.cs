/*
 * Plays background music through one AudioSource and sound effects through a growing pool of
 * AudioSources. Clips are found by name in dictionaries built in Awake from the two inspector
 * lists. BGM loudness combines bgmVolume with a fade level, volumeFadNow from 0 to 100, which
 * FrameProc moves toward volumeFadTarget on each fixed step. The same 0-100 settings are also sent
 * to the mixer as decibels. InitData leaves the BGM and SE mixer groups at -80 dB until
 * SetBGMVolume or SetSEVolume is called.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;
using System.Linq;


public class BelraLor_Audio : SingletonMonoBehaviour<BelraLor_Audio> {
	/// <summary>
	/// BGMファイルのリスト
	/// </summary>
	public List<AudioClip> BGMList;

	/// <summary>
	/// SEファイルのリスト
	/// </summary>
	public List<AudioClip> SEList;

	/// <summary>
	/// 同時に再生できるSEの最大	
	/// </summary>
	public int MaxSE = 10;


	// -------------------
	private AudioSource bgmSource;
	private List<AudioSource> seSources;
	private Dictionary<string, AudioClip> bgmDict;
	private Dictionary<string, AudioClip> seDict;

	// 個体情報
	public float volumeFadAdd;		// 音量加減(msec)
	public float volumeFadNow;		// BGM音量(msec)
	public float volumeFadTarget;		// BGM音量(msec)
	public int bgmVolume;				// BGM音量(0-100)
	public int soundVolume;			// SE音量(0-100)
	
	public string nowPlayingBGM;	// 再生中のBGM

	
	/// <summary>
	/// SE
	/// </summary>
	private string[]  sename;


	/// <summary>
	/// オーディオミキサー
	/// </summary>
	[SerializeField]
	AudioMixer mixer;


	/// <summary>
	/// データの初期化
	/// </summary>
	public void InitData() {
		// The BGM and SE volumes start at 0, which the mixer setters turn into -80 dB.
		mixerMasterVolume = 100;
		bgmVolume = 0;
		mixerBGMVolume	= bgmVolume;
		soundVolume = 0 ;
		mixerSEVolume = soundVolume;
		
		volumeFadAdd = 0;
		volumeFadNow = 100;
		volumeFadTarget = 100;
	}

	public void Awake() {
		// A second instance removes only this component, not its GameObject.
		if (this != SingletonMonoBehaviour<BelraLor_Audio>.Instance) {
			Destroy(this);
			return;
		}

		// Adds a listener only when no AudioListener found in the scene is enabled, so the scene
		// has one listener to hear the sources.
		if (FindObjectsOfType(typeof(AudioListener)).All(o => !((AudioListener)o).enabled)) {
			gameObject.AddComponent<AudioListener>();
		}

		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.playOnAwake = false;
		seSources = new List<AudioSource>();

		bgmDict = new Dictionary<string, AudioClip>();
		seDict = new Dictionary<string, AudioClip>();

		// When two clips share a name, the first one in the list wins.
		var addClipDict = new System.Action<Dictionary<string, AudioClip>, AudioClip>((dict, c) => {
			if (!dict.ContainsKey(c.name)) {
				dict.Add(c.name, c);
			}
		});

		BGMList.ForEach(bgm => addClipDict(bgmDict, bgm));
		SEList.ForEach(se => addClipDict(seDict, se));

		InitData();
	}


	// ----------------------------------------------
	// フレーム処理
	// ----------------------------------------------
	private void FixedUpdate() {
		FrameProc();
	}

	/// <summary>
	/// フレーム処理
	/// </summary>
	public void FrameProc() {
		// BGM音量フェードイン フェードアウト
		if (volumeFadAdd != 0) {
			// volumeFadAdd は 1msec あたり: この処理の間隔 (秒) 分を進める
			volumeFadNow += volumeFadAdd * Time.deltaTime * 1000;
			// volumeFadAdd is in percent per millisecond. For example, 0.05 with a 0.02 s step
			// adds 1 per call, and the value is snapped to the target once it is passed.
			if (volumeFadAdd > 0 && volumeFadNow >= volumeFadTarget) {
				// フェードイン終了
				volumeFadNow = volumeFadTarget;
				volumeFadAdd = 0;
			}
			if (volumeFadAdd < 0 && volumeFadNow <= volumeFadTarget) {
				// フェードアウト終了
				volumeFadNow = volumeFadTarget;
				volumeFadAdd = 0;
				// A finished fade down to 0 also stops and clears the BGM, so StopBGMFadOut needs
				// no other call to end playback.
				if (volumeFadNow == 0) {
					// 完全にフェードアウト完了
					StopBGM();
				}
			}
			
			// Reapplies the unchanged bgmVolume so the new fade level reaches the source.
			SetBGMVolume(bgmVolume);
		}
	}


	/// <summary>
	/// BGMの音量をセットする 0-100
	/// </summary>
	public void SetBGMVolume(int volume) {
		// bgmVolume reaches the output twice: once as the mixer group's level and once inside the
		// source volume.
		bgmVolume = volume;
		mixerBGMVolume	= bgmVolume;
		if (bgmSource == null) {
			return;
		}
		RefreshBGMVolume();
	}
	
	private void RefreshBGMVolume() {
		// フェードは音量で制御
		bgmSource.volume = ( bgmVolume * volumeFadNow / 10000.0f);
	}

	
	/// <summary>
	/// BGMのフェードイン フェードアウト
	/// goVolume -> BGM音量(0-100) time->フェードイン フェードアウト時間(msec) 1秒なら1000
	/// </summary>
	public void SetBGMVolumeVolume(int goVolume, int time) {
		volumeFadTarget = goVolume;
		if (time > 0) {
			// 徐々に
			if (volumeFadNow > volumeFadTarget) {
				// The rate is always 100 over time, whatever the distance to the target. A fade
				// from 100 to 0 takes time ms, while a fade from 50 to 0 takes half that.
				volumeFadAdd = -100.0f / time;
			} else if (volumeFadNow < volumeFadTarget) {
				volumeFadAdd = 100.0f / time;
			}
		} else {
			// 即
			volumeFadNow = goVolume;
		    volumeFadAdd = 0;
			if (bgmSource != null) {
				RefreshBGMVolume();
			}
		}
	}


	/// <summary>
	/// SEの音量をセットする
	/// </summary>
	public void SetSEVolume(int volume) {
		soundVolume = volume;
		mixerSEVolume	= soundVolume;
	}
	
	
	// ------------------------
	// BGMを再生
	// ------------------------
	public void PlayBGM(string musicFile, int count) {
		// A name that contains a space means silence.
		if (0 <= musicFile.IndexOf(" ")) {
			// 無音
			StopBGM();
			return;
		}
		PlayBGM(musicFile, count, 0);
	}

	public void PlayBGM(string musicFile, int count, int seekPos) {
		StopBGM();
		
		// 音量１００
		SetBGMVolumeVolume(100, 0);

		PlayBGMSuper(musicFile, count, seekPos);
	}

	private void PlayBGMSuper(string bgmName, int count, int seekPos) {
		if (!bgmDict.ContainsKey(bgmName)) {
			// Unknown names throw instead of playing nothing.
			throw new System.ArgumentException(bgmName + " not found", "bgmName");
		}

		// すでに再生中ならそのまま
		if (bgmSource.clip == bgmDict[bgmName]) {
			return;
		}
		
		// フェードなしで即開始
		bgmSource.Stop();
		bgmSource.clip = bgmDict[bgmName];
		// A count of 0 loops; any other count plays the clip once.
		if (count == 0) {
			// ループ
			bgmSource.loop = true;
		} else {
			bgmSource.loop = false;
		}
		// 再生開始位置 (msec)
		bgmSource.time = seekPos / 1000f;
		bgmSource.Play();
		nowPlayingBGM = bgmName;
	}

	/// <summary>
	/// BGMフェードイン
	/// </summary>
	public void PlayBGMFadIn(string musicFile, int time) {
		StopBGM();
		
		if (time > 0) {
			// BGMフェードイン
			volumeFadNow = 0; // フェードイン時間
			SetBGMVolumeVolume(100, time);
		}
		if (0 <= musicFile.IndexOf(" ")) {
			// 無音
			return;
		}
		// 音量０
		RefreshBGMVolume();
		PlayBGMSuper(musicFile, 0, 0);
	}

	/// <summary>
	/// BGMフェードアウト
	/// </summary>
	public void StopBGMFadOut(int time) {
		if (time > 0) {
			// BGMフェードアウト
			SetBGMVolumeVolume(0, time);
		} else {
			StopBGM();
		}
		
	}


	/// <summary>
	/// BGMを停止
	/// </summary>
	public void StopBGM() {
		bgmSource.Stop();
		bgmSource.clip = null;
		nowPlayingBGM = null;
	}


	/// <summary>
	/// SEを配列から取得
	/// </summary>
	/// <param name="_sename">SE</param>
	public void copyArraySe(string[] _sename) {
		sename = _sename;
	}


	/// <summary>
	/// SEを再生
	/// </summary>
	/// <param name="seName">再生ファイルネーム</param>
	public void PlaySE(int seName) {
		// Indexes the name table given to copyArraySe, so that method must be called before this
		// overload.
		PlaySE(sename[seName]);
	}	

	/// <summary>
	/// SEを再生
	/// </summary>
	/// <param name="seName">再生ファイルネーム</param>
	public void PlaySE(string seName) {
		if (!seDict.ContainsKey(seName)) {
			throw new System.ArgumentException(seName + " not found", "seName");
		}
		
		// Reuses the first idle source. A new one is added only while the pool is below MaxSE;
		// otherwise the request is dropped without sound.
		var source = seSources.FirstOrDefault(s => !s.isPlaying);
		
		if (source == null) {
			if (seSources.Count >= MaxSE) {
				return;
			}
			
			// 全て使用中で、まだ最大数に達してない
			source = gameObject.AddComponent<AudioSource>();
			seSources.Add(source);
		}
		
		source.clip = seDict[seName];
		// Source volume is 0-1 here, and the mixer SE level set from soundVolume applies on top of
		// it.
		source.volume = soundVolume / 100f;
		source.Play();
	}


	/// <summary>
	/// SEを停止
	/// </summary>
	public void StopSE() {
		seSources.ForEach(s => s.Stop());
	}

	/// <summary>
	/// 全てのSEを停止
	/// </summary>
	public void StopAllSE() {
		seSources.ForEach(s => s.Stop());
	}

	
	/// <summary>
	/// 文字列の比較
	/// </summary>
	public virtual bool Strcmp(string moji1, string moji2){
		// Returns true when the strings differ, the reverse of Equals.
		return !moji1.Equals(moji2);
	}

	/// <summary>
	/// 引数musicFileが再生中ならfalse
	/// 再生中でないならtrue
	/// </summary>
	public bool NowPlayMusic(string musicFile) {
		// 何も再生していない時はtrueを返す
		return !(Strcmp(musicFile,nowPlayingBGM) == false && nowPlayingBGM != null);
	}


	/// <summary>
	/// Mixer音量 0-100
	/// </summary>
	public float mixerMasterVolume {
		set {
            value /= 100;
            // Converts 0-100 to a linear gain and then to decibels with 20*log10. For example, 50
            // gives 0.5, about -6 dB, and 0 is clamped to 0.0001, which is -80 dB.
            float v = Mathf.Clamp(value, 0.0001f, 1);
            float dbValue = 20 * Mathf.Log10(v);
            mixer.SetFloat("MasterVolume", Mathf.Clamp(dbValue, -80, 0));
		}
	}
	
	
	/// <summary>
	/// Mixer音量 0-100
	/// </summary>
	public float mixerBGMVolume {
		set {
            value /= 100;
            float v = Mathf.Clamp(value, 0.0001f, 1);
            float dbValue = 20 * Mathf.Log10(v);
            // Same conversion as the master volume, written to the mixer's BGMVolume parameter.
            mixer.SetFloat("BGMVolume", Mathf.Clamp(dbValue, -80, 0));
		}
	}
	
	/// <summary>
	/// Mixer音量 0-100
	/// </summary>
	public float mixerSEVolume {
		set {
            value /= 100;
            float v = Mathf.Clamp(value, 0.0001f, 1);
            float dbValue = 20 * Mathf.Log10(v);
            // Same conversion again, written to the mixer's SEVolume parameter.
            mixer.SetFloat("SEVolume", Mathf.Clamp(dbValue, -80, 0));
		}
	}


}
