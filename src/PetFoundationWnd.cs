/*
 * Keeps the recovery toggles in step with the pet manager's RecoveryList. OnEnable loads each
 * toggle from the saved list, OnDisable writes a new list of toggle states back, and the close
 * button hides wholeObj.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetFoundationWnd : MonoBehaviour {
    public GameObject closeThisObj; //关闭
    public GameObject wholeObj; //父物体
    public UIToggle[] recoveryToggle = new UIToggle[3];
    protected List<bool> pickupList = new List<bool>();
    protected List<bool> recoveryList = new List<bool>();

    private void Awake() {
        if (closeThisObj != null) {
            UIEventListener.Get(closeThisObj).onClick = x =>
            {
                if (wholeObj != null) {
                    wholeObj.SetActive(false);
                }
            };
        }
    }

    private void OnEnable() {
        // Bounded by the saved list's count, so toggles beyond it keep their current value.
        for (int i = 0; i < GameCenter.petMng.RecoveryList.Count; i++) {
            if (recoveryToggle[i] != null) {
                recoveryToggle[i].value = GameCenter.petMng.RecoveryList[i];
            }
        }
    }

    private void OnDisable() {
        recoveryList.Clear();
        for (int i = 0; i < recoveryToggle.Length; i++) {
            if (recoveryToggle[i].value) {
                recoveryList.Add(true);
            } else {
                recoveryList.Add(false);
            }
        }
        // The manager holds this same list instance, which the next OnDisable clears and refills.
        GameCenter.petMng.RecoveryList = recoveryList;
    }
}
