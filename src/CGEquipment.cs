using UnityEngine;

public class CGEquipment : MonoBehaviour {
    protected int EquipId;
    
    public AssetMng.DownloadID Create(int _equid)
    {
        EquipId = _equid;
        GameStageUtility.cutScenePendings++;
        return exResources.GetEquipment(EquipId, (xAsset, result) =>
        {
            GameStageUtility.cutScenePendings--;
            if (result != EResult.Success)
                return;
            var asset = Instantiate(xAsset) as GameObject;
            asset.SetActive(gameObject.activeSelf);
            asset.name = xAsset.name;
            asset.transform.parent = gameObject.transform;
            asset.transform.localEulerAngles = Vector3.zero;
            asset.transform.localPosition = Vector3.zero;
            asset.transform.localScale = Vector3.one;

            asset.SetActive(false);
            asset.SetActive(true);

#if UNITY_IPHONE
            Renderer[] renders = asset.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer render in renders)
            {
                Material[] materials = render.sharedMaterials;
                foreach (Material material in materials)
                {
                    material.shader = Shader.Find(material.shader.name);
                }
                
            }
#endif
        });
    }
}
