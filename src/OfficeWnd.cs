/*
 * Lists the main player's friends in the same camp as cloned items under a grid, rebuilding the
 * list each time the window is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class OfficeWnd : MonoBehaviour
{
	public ChoseFriendItem temp;
	public UIGrid parent;
	public GameObject close;
	private int index = 0;
	private Dictionary<int, ChoseFriendItem> friendDic = new Dictionary<int, ChoseFriendItem>();

	private void Awake()
	{
		if (close != null)
		{
			UIEventListener.Get(close).onClick = delegate(GameObject x){

				gameObject.SetActive(false);
			};
		}
	}
	
	private void OnEnable()
	{
		index = 0;
		Refresh();
	}

	private void Refresh()
	{
		// DestroyImmediate removes old items at once, so Reposition below does not lay them out
		// again.
		foreach (int key in friendDic.Keys)
		{
			if(friendDic[key] != null)
				DestroyImmediate(friendDic[key].gameObject);
		}
		friendDic.Clear();
		if(GameCenter.newMyFriendMng != null)
		{
			for (int i = 0; i < GameCenter.newMyFriendMng.myFriendsList.Count; i++) 
			{
				if(GameCenter.newMyFriendMng.myFriendsList[i].FriendsCamp == GameCenter.mainPlayerMng.MainPlayerInfo.Camp)
				{
					// The dictionary was just cleared, so each index is new and an item is cloned.
					if(!friendDic.ContainsKey(index))
					{
						ChoseFriendItem item = Instantiate(temp);
						item.Set(GameCenter.newMyFriendMng.myFriendsList[i]);
						// Passing false keeps the template's local position and scale under the
						// grid.
						item.transform.SetParent(parent.transform, false);
						item.gameObject.SetActive(true);
						
						friendDic.Add(index, item);
					}
					else
					{
						friendDic[index].Set(GameCenter.newMyFriendMng.myFriendsList[i]);
					}
					index++;
				}
			}
			parent.Reposition();
		}
	}
}
