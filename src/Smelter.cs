using UnityEngine;

public class Smelter : SubWnd
{
    public PowerPot powerPot;

    private void Awake()
    {
        if (powerPot != null)
        {
            // Initialised in both Awake and Start with the currently selected equipment, so the
            // pot reflects the selection at either point.
            powerPot.Init(GameCenter.inventoryMng.CurSelectEquip);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (powerPot != null)
        {
            powerPot.Init(GameCenter.inventoryMng.CurSelectEquip);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
