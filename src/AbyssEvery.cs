/*
 * Shows one abyss config entry's icon, name, monster level and map, and when the button wired in
 * Awake is clicked, stores that entry as the manager's current one and passes it to the manager's
 * callback.
 */
using UnityEngine;

public class AbyssEvery:MonoBehaviour
{
	public UISprite iconName;
	public UILabel nameLabel;
	public UILabel level;
	public UILabel type;
	public GameObject checkeBtn;
	protected AbyssConfigRef info;




	void Awake ()
	{
		if (checkeBtn != null)
			UIEventListener.Get (checkeBtn).onClick = thisAbyss;

	}
	
	private void thisAbyss (GameObject go)
	{

		GameCenter.abyssMng.CurInfo = info;
		if (GameCenter.abyssMng.AbyssStarAndItems != null)
			GameCenter.abyssMng.AbyssStarAndItems (info);
	
	}

	public GameObject check;

	public void Show (AbyssConfigRef _info, int index)
	{
		iconName.spriteName = _info.icon;
		nameLabel.text = _info.name;

		level.text = _info.monlv;
		type.text = _info.map;
		
		// Until Show runs this stays null, so an earlier click passes null.
		info = _info;

	}



}
