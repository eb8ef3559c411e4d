/*
 * Extension methods that read and write a material's tint through whichever property name
 * CopyShaderProperties finds, so ReplaceShader keeps the tint across a shader swap.
 */
using UnityEngine;

public static class MaterialExFunc
{

	public static void ReplaceShader(this Material _mat ,Shader _shader)
	{
		// The color is read before the swap, because the new shader may use another property name.
		Color replaceColor = _mat.GetColorEx();
		_mat.shader  = _shader;
		_mat.SetColorEx(replaceColor);
	}

	public static Color GetColorEx(this Material mat)
	{
		string ins = CopyShaderProperties.I.GetColorProperiesName(mat);

		// With no known property, an error is logged and white is returned.
		if(ins == null )
		{
			Debug.LogError("mat color properties is null!!");
			return Color.white;
		}
		return mat.GetColor(ins);
	}
	public static void SetColorEx(this Material mat ,Color newColor)
	{
		string ins = CopyShaderProperties.I.GetColorProperiesName(mat);
		if(ins == null )
		{
			Debug.LogError("mat color properties is null!!");
			return ;
		}
		mat.SetColor(ins ,newColor);
	}
}
