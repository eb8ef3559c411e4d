/*
 * Blurs the camera image by downsampling it and then running pairs of shader passes for a set
 * number of iterations, each widening the sample offset. The three blur settings are mirrored
 * through static fields: Start and OnValidate push them out and Update pulls them back during
 * play, so ActiveStart and the Rapid coroutine change the blur of every instance by writing the
 * statics. The material is made lazily from the shader, found by name if unassigned, and destroyed
 * on disable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RapidBlurEffect : MonoBehaviour
{
	private Material material
	{
		get
		{
			if (this.curMaterial == null)
			{
				if (this.curShader == null)
				{
					this.curShader = Shader.Find(this.shaderName);
				}
				this.curMaterial = new Material(this.curShader);
				this.curMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return this.curMaterial;
		}
	}

	private void Start()
	{
		// With several instances, whichever writes these last decides the values all of them read
		// back in Update.
		RapidBlurEffect.changeValue = this.downSampleNum;
		RapidBlurEffect.changeValue2 = this.blurSpreadSize;
		RapidBlurEffect.changeValue3 = this.blurIterations;
		if (this.curShader == null)
		{
			this.curShader = Shader.Find(this.shaderName);
		}
		// Disabling the component stops OnRenderImage from being called, so the image is left
		// unprocessed.
		if (!SystemInfo.supportsImageEffects)
		{
			base.enabled = false;
			return;
		}
	}

	private void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
	{
		if (this.curShader != null)
		{
			// Example: downSampleNum 2 gives 1 << 2 = 4, so scale is 0.25 and a spread of 3
			// becomes an offset of 0.75.
			float scale = 1f / (1f * (1 << this.downSampleNum));
			this.material.SetFloat("_DownSampleValue", this.blurSpreadSize * scale);
			sourceTexture.filterMode = FilterMode.Bilinear;
			// Each step halves both sides: 1920 by 1080 with downSampleNum 2 gives 480 by 270.
			int width = sourceTexture.width >> this.downSampleNum;
			int height = sourceTexture.height >> this.downSampleNum;
			RenderTexture temporary = RenderTexture.GetTemporary(width, height, 0, sourceTexture.format);
			temporary.filterMode = FilterMode.Bilinear;
			// Each temporary is released right after it has been read, so only one is held between
			// passes.
			Graphics.Blit(sourceTexture, temporary, this.material, 0);
			for (int i = 0; i < this.blurIterations; i++)
			{
				float iterationOffset = i * 1f;
				// The offset grows by one each iteration, so later passes sample farther apart.
				this.material.SetFloat("_DownSampleValue", this.blurSpreadSize * scale + iterationOffset);
				RenderTexture temporary2 = RenderTexture.GetTemporary(width, height, 0, sourceTexture.format);
				Graphics.Blit(temporary, temporary2, this.material, 1);
				RenderTexture.ReleaseTemporary(temporary);
				temporary = temporary2;
				temporary2 = RenderTexture.GetTemporary(width, height, 0, sourceTexture.format);
				Graphics.Blit(temporary, temporary2, this.curMaterial, 2);
				RenderTexture.ReleaseTemporary(temporary);
				temporary = temporary2;
			}
			Graphics.Blit(temporary, destTexture);
			RenderTexture.ReleaseTemporary(temporary);
			return;
		}
		// Without a shader the image is copied through unchanged.
		Graphics.Blit(sourceTexture, destTexture);
	}

	private void OnValidate()
	{
		RapidBlurEffect.changeValue = this.downSampleNum;
		RapidBlurEffect.changeValue2 = this.blurSpreadSize;
		RapidBlurEffect.changeValue3 = this.blurIterations;
	}

	private void Update()
	{
		if (Application.isPlaying)
		{
			// Only in play mode do the statics override the fields, so writes from ActiveStart or
			// Rapid reach the next OnRenderImage.
			this.downSampleNum = RapidBlurEffect.changeValue;
			this.blurSpreadSize = RapidBlurEffect.changeValue2;
			this.blurIterations = RapidBlurEffect.changeValue3;
		}
	}

	private void OnDisable()
	{
		if (this.curMaterial)
		{
			UnityEngine.Object.DestroyImmediate(this.curMaterial);
		}
	}

	public void ActiveStart(bool _active)
	{
		if (_active)
		{
			// True removes the blur: zero iterations leaves only the downsample pass.
			RapidBlurEffect.changeValue3 = 0;
			RapidBlurEffect.changeValue2 = 0f;
			if (this.material != null)
			{
				this.material.SetFloat("_DownSampleValue", 0f);
				return;
			}
		}
		else
		{
			// False applies the largest settings: 8 iterations and a spread of 20.
			RapidBlurEffect.changeValue3 = this.maxBlurIterations;
			RapidBlurEffect.changeValue2 = this.maxBlurSpreadSize;
		}
	}

	public void StartRapid(float _delay, float _time, bool _active, Action _callBack)
	{
		base.StartCoroutine(this.Rapid(_delay, _time, _active, _callBack));
	}

	protected IEnumerator Rapid(float _delay, float _time, bool _active, Action _callBack)
	{
		float timer = Time.time;
		float curRate = 0f;
		while (Time.time - timer < _delay)
		{
			yield return SettingsMng.waitForFixedUpdate;
		}
		timer = Time.time;
		if (_active)
		{
			while (curRate <= 1f)
			{
				curRate = (Time.time - timer) / _time;
				// With _time 2, one second in, curRate 0.5 gives spread 4 and 4 iterations; the
				// loop ends only after curRate passes 1, so the last spread can slightly exceed 8.
				RapidBlurEffect.changeValue2 = curRate * (float)this.maxBlurIterations;
				RapidBlurEffect.changeValue3 = (int)(curRate * (float)this.maxBlurIterations);
				yield return SettingsMng.waitForFixedUpdate;
			}
		}
		else
		{
			while (curRate >= 0f)
			{
				// The last write may be slightly negative; the int cast truncates iterations to 0.
				curRate = 1f - (Time.time - timer) / _time;
				RapidBlurEffect.changeValue2 = curRate * (float)this.maxBlurIterations;
				RapidBlurEffect.changeValue3 = (int)(curRate * (float)this.maxBlurIterations);
				yield return SettingsMng.waitForFixedUpdate;
			}
		}
		if (_callBack != null)
		{
			_callBack();
			_callBack = null;
		}
		yield break;
	}

	public Shader curShader;

	private string shaderName = "Custom_RapidBlurEffect";

	private Material curMaterial;

	[Range(0f, 6f)]
	[Tooltip("[降采样次数]向下采样的次数。此值越大,则采样间隔越大,需要处理的像素点越少,运行速度越快。")]
	public int downSampleNum = 2;

	[Tooltip("[模糊扩散度]进行高斯模糊时，相邻像素点的间隔。此值越大相邻像素间隔越远，图像越模糊。但过大的值会导致失真。")]
	[Range(0f, 20f)]
	public float blurSpreadSize = 3f;

	[Range(0f, 8f)]
	[Tooltip("[迭代次数]此值越大,则模糊操作的迭代次数越多，模糊效果越好，但消耗越大。")]
	public int blurIterations = 3;

	/// <summary>
	/// changeValue mirrors downSampleNum, changeValue2 blurSpreadSize and changeValue3
	/// blurIterations for all instances.
	/// </summary>
	public static int changeValue;

	public static float changeValue2;

	public static int changeValue3;

	protected float maxBlurSpreadSize = 20f;

	protected int maxBlurIterations = 8;
}
