/*
 * Finds which tint property a material uses and copies a tint color between materials whose
 * shaders may name it differently. One lazily created instance serves all callers through I.
 */
using UnityEngine;

public class CopyShaderProperties
{
	private static CopyShaderProperties _instance = null;
	/// <summary>
	/// Order sets priority here, because GetColorProperiesName returns the first match, so
	/// _TintColorA wins over _TintColor.
	/// </summary>
	private string[] ColorProperties = new string[]{ "_TintColorA", "_TintColor"};
	public static CopyShaderProperties I
	{
		get
		{
			if(_instance == null)
			{
				_instance = new CopyShaderProperties();
			}
			return _instance;
		}
	}

	public string GetColorProperiesName(Material _Mat)
	{
		for(int i=0;i<ColorProperties.Length ; ++i)
		{
			if(_Mat.HasProperty(ColorProperties[i]))
			{
				return ColorProperties[i];
			}
		}
		return null;
	}
	public void Copy(Material _newMat ,Material _oldMat)
	{
		if(_newMat == null || _oldMat == null)
		{
			return;
		}

		string property = null;
		string oldProperty = null;
		// This loop keeps the last match instead, so a material with both names uses _TintColor
		// here.
		for(int i=0;i<ColorProperties.Length ; ++i)
		{
		
			if(_oldMat.HasProperty(ColorProperties[i]))
			{
				oldProperty = ColorProperties[i];
			}
			if(_newMat.HasProperty(ColorProperties[i]))
			{
				property = ColorProperties[i];
			}
		}
		// If either material has neither property, nothing is copied.
		if(property != null && oldProperty != null)
		{
			_newMat.SetColor(property,_oldMat.GetColor(oldProperty));
		}
	}
}
