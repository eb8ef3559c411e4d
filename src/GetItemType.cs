/*
 * Tags a clickable glory entry with the GloryMethod that GetGloryWnd reads when the entry is
 * clicked.
 */
using UnityEngine;

public class GetItemType : MonoBehaviour
{
    public GetGloryWnd.GloryMethod Method;
	void Start () 
    {

	
	}
	
	void Update () 
    {
	
	}
}
