/*
 * Base for camera post effects: _Material builds a material from the assigned shader on first
 * access and tries again on each access while the result is null.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class PostEffectBase : MonoBehaviour
{
	public Material _Material
	{
		get
		{
			if (this._material == null)
			{
				this._material = this.GenerateMaterial(this.shader);
			}
			return this._material;
		}
	}

	protected Material GenerateMaterial(Shader shader)
	{
		if (shader == null)
		{
			return null;
		}
		if (!shader.isSupported)
		{
			return null;
		}
		Material material = new Material(shader);
		// DontSave keeps the generated material from being saved with the scene.
		material.hideFlags = HideFlags.DontSave;
		if (material)
		{
			return material;
		}
		return null;
	}

	public Shader shader;

	private Material _material;
}
