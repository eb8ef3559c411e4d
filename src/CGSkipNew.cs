/*
 * Wires SkipBtn so that a click ends the cut scene, but only when the current game stage is a
 * PlayGameStage. Otherwise the click does nothing.
 */
using UnityEngine;

public class CGSkipNew : MonoBehaviour 
{

    public GameObject SkipBtn;

	void Start () 
    {
        
	}
    
    void Awake()
    {
        if (SkipBtn != null)
        {
            UIEventListener.Get(SkipBtn).onClick = OnClickSkip;
        }
    }

    private void OnClickSkip(GameObject obj)
    {
        if (GameCenter.curGameStage as PlayGameStage != null)
        {
            PlayGameStage _playGameStage = GameCenter.curGameStage as PlayGameStage;
            _playGameStage.ExitCutScene();
        }
    }
}
