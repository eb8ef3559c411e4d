/*
 * Calls its public Init once from Awake.
 */
using UnityEngine;

public class PetProAssets_New : MonoBehaviour {
    private void Awake() {
        Init();        
    }

    public void Init() {

    }
}
