/*
 * Declares an escort cart window type that has only an empty parameterless constructor.
 */
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 护送镖车界面
/// </summary>
public class ProtectedDartWnd : GUIBase
{
    
	public ProtectedDartWnd ()
	{
		
	}
    
}
