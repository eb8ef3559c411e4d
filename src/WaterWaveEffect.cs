/*
 * Full-screen ripple post effect: each frame the wave parameters and a distance grown since
 * waveStartTime go to the shader before blitting. StartWave starts a coroutine that waits a delay,
 * then ramps waveWidth up to maxWaveWidth (open) or back down (close) over _time seconds and calls
 * the callback. Update also fires that stored callback two seconds after StartWave, so it runs
 * once from whichever finishes first.
 */
using UnityEngine;
using System.Collections;
using System;

[ExecuteInEditMode]
public class WaterWaveEffect : PostEffectBase {
	public float distanceFactor = 60.0f;
	public float timeFactor = -30.0f;
	public float totalFactor = 1.0f;
	public float waveWidth = 0.3f;
	public float waveSpeed = 0.3f;
    public float maxWaveWidth = 20.0f;

	private float waveStartTime;

	protected float curWaveDistanc;
	private Action OnPlayOver;
	private Action OnCloseOver;
	private float startTime;
	private bool isInWave = false;
	private bool isCloseWave = false;

	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		// Example: 2 seconds after OnEnable at waveSpeed 0.3, the distance is 0.6.
		float curWaveDis = (Time.time - waveStartTime) * waveSpeed;

		_Material.SetFloat("_distanceFactor", distanceFactor);
		_Material.SetFloat("_timeFactor", timeFactor);
		_Material.SetFloat("_totalFactor", totalFactor);
		_Material.SetFloat("_waveWidth", waveWidth);
		_Material.SetFloat("_curWaveDis", curWaveDis);
		Graphics.Blit(source, destination, _Material);
	}

	void OnEnable () {
    	waveStartTime = Time.time;
    }

    void OnValidate() {
    	_Material.SetFloat("_waveWidth", waveWidth);
    }

    void Update() {
	    if (Application.isPlaying) {
	    	_Material.SetFloat("_waveWidth", waveWidth);
	    }
    	// Clearing OnPlayOver here makes the coroutine's own check skip the callback.
    	if(isInWave && Time.time - startTime > 2) {
	        if(OnPlayOver != null) {
	        	OnPlayOver();
	        	OnPlayOver = null;
	        }

	        isInWave = false;
        }

        if(isCloseWave && Time.time - startTime > 2) {
	        if(OnCloseOver != null) {
	        	OnCloseOver();
	        	OnCloseOver = null;
	        }
	        isCloseWave = false;
        }
	}

	public void ActiveStart(bool _active) {
		// Zeroes the width and restarts the distance clock.
		waveWidth = 0;
    	waveStartTime = Time.time;
	}

	public void StartWave(float _delay, float _time, bool _active, Action _callBack) {
		startTime = Time.time;
		if (_active) {
		    isInWave = true;
		    StartCoroutine(PlayWave(_delay, _time, _callBack));
		} else {
		    isCloseWave = true;
		    StartCoroutine(CancelPlayWave(_delay, _time, _callBack));

		}
	}

    protected IEnumerator PlayWave(float _delay, float _time, Action _callBack) {
        OnPlayOver = _callBack;
		float time = Time.time;
		float curRate = 0;
		while (Time.time - time < _delay) {
			yield return SettingsMng.waitForFixedUpdate;
		}

		time = Time.time;
		while (curRate <= 1) {
			// Example: _time 2 and maxWaveWidth 20 give width 10 after 1 second; the loop exits
			// only after the rate passes 1.
			curRate = (Time.time - time) / _time;

			waveWidth = curRate * maxWaveWidth;
			yield return SettingsMng.waitForFixedUpdate;
		}
		
		if (_callBack != null && OnPlayOver != null) {
			isInWave = false;
			_callBack();
			_callBack = null;
		}

        yield break;
    }

	protected IEnumerator CancelPlayWave(float _delay, float _time, Action _callBack) {
        OnCloseOver = _callBack;
		float time = Time.time;
		float curRate = 0;
		while (Time.time - time < _delay) {
			yield return SettingsMng.waitForFixedUpdate;
		}

		time = Time.time;
		while (curRate >= 0) {
			// Rate runs from 1 down past 0, shrinking the width back.
			curRate =  1 - (Time.time - time) / _time;

			waveWidth = curRate * maxWaveWidth;
			yield return SettingsMng.waitForFixedUpdate;
		}

		// Skipped if Update has already fired and cleared OnCloseOver.
		if (_callBack != null && OnCloseOver != null) {
			isCloseWave = false;
			_callBack();
			_callBack = null;
		}
		
        yield break;
    }


}
