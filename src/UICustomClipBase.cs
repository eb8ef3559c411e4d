/*
 * Base for components that clip 3D renderers inside an NGUI panel. Subclasses fill dyMaterial, and
 * Start finds the nearest parent panel and UIRoot. Every LateUpdate, the panel's clip rectangle is
 * turned into world-space corners and written to each material's _Area vector. Setup continues
 * only under a soft-clipping panel; otherwise uiRoot stays null and Clip returns early. A
 * UIPanelSort parent lists the component while it is enabled, and setQueue pushes one render queue
 * to all materials.
 */
using UnityEngine;

public class UICustomClipBase : MonoBehaviour
{
    public UIWidget BackWidget;
    public UIPanel panel = null;
    protected Material[] dyMaterial;
    protected UIRoot uiRoot;
    private int lasetQueue = int.MinValue;
	// Use this for initialization
	protected virtual void Start ()
    {
        panel = NGUITools.FindInParents<UIPanelSort>(transform);
        if (panel == null)
        {
            panel = NGUITools.FindInParents<UIPanelEx>(transform);
        }
        if (panel == null)
        {
            panel = NGUITools.FindInParents<UIPanel>(transform);
        }
        if (panel == null)
        {
            Debug.LogError("父节点没有panel!");
            return;
        }
        if (panel.clipping != UIDrawCall.Clipping.SoftClip)
        {
            return;
        }
        uiRoot = NGUITools.FindInParents<UIRoot>(transform);
        // OnEnable runs before Start, so the AddToPanel call in OnEnable finds no panel on the
        // first enable. Registration therefore first happens here.
        AddToPanel();
    }

    private void AddToPanel()
    {
        // The exact type comparison means a subclass of UIPanelSort is not registered. The
        // Contains check keeps the list free of duplicates across enable cycles.
        if(panel!=null && typeof(UIPanelSort) == panel.GetType())
        {
            UIPanelSort sortPanel = (UIPanelSort)panel;
            if (!sortPanel.renderQueueUtils.Contains(this))
            {
                sortPanel.renderQueueUtils.Add(this);
            }
        }
    }
    private void RemoveFromPanel()
    {
        if (panel != null && typeof(UIPanelSort) == panel.GetType())
        {
            UIPanelSort sortPanel = (UIPanelSort)panel;
            if (sortPanel.renderQueueUtils.Contains(this))
            {
                sortPanel.renderQueueUtils.Remove(this);
            }
        }
    }

    void OnEnable()
    {        
        AddToPanel();
    }

    void OnDisable()
    {        
        RemoveFromPanel();
    }
    /// <summary>
    /// 将panel的四角由ui的屏幕空间坐标转换为3d空间的坐标
    /// </summary>
    /// <returns></returns>
    protected Vector4 CalcClipArea()
    {
        Vector4 uiArea = panel.finalClipRegion;
        Vector4 localArea = new Vector4();
        // finalClipRegion holds a center and a size; these lines turn it into min and max corners.
        // For example, center (0,0) with size (400,300) gives (-200,-150,200,150).
        localArea.x = uiArea.x - uiArea.z / 2f;
        localArea.y = uiArea.y - uiArea.w / 2f;
        localArea.z = uiArea.x + uiArea.z / 2f;
        localArea.w = uiArea.y + uiArea.w / 2f;

        Vector3 offset = panel.transform.position - uiRoot.transform.position;
        //摄像机的高度，u3d透视摄像机位置z<0
        float cameraZ = 2f;
        // Pixels become world units at 2 per manualHeight. With manualHeight 720, a corner at x
        // -200 maps to about -0.556 before the panel offset is added.
        float rate = cameraZ / uiRoot.manualHeight;

        Vector4 wordArea = new Vector4();
        wordArea.x = offset.x + localArea.x * rate;
        wordArea.y = offset.y + localArea.y * rate;
        wordArea.z = offset.x + localArea.z * rate;
        wordArea.w = offset.y + localArea.w * rate;
        
        return wordArea;
    }

    public void setQueue(int queue)
    {
        // lasetQueue starts at int.MinValue, so the first call always applies. A call made while
        // dyMaterial is null leaves it unchanged, so the same queue can still be applied later.
        if(lasetQueue != queue && dyMaterial!=null)
        {
            lasetQueue = queue;
            for (int i = 0; i < dyMaterial.Length; i++)
            {
                if (dyMaterial[i] == null)
                {
                    continue;
                }
                dyMaterial[i].renderQueue = lasetQueue;
            }
        }
    }

    void Clip()
    {
        if (dyMaterial == null)
        {
            return;
        }

        if (panel == null || uiRoot == null)
        {
            return;
        }

        if (panel.hasClipping == false)
        {
            return;
        }
        Vector4 wordArea = CalcClipArea();
        
        
        for (int i = 0; i < dyMaterial.Length; i++)
        {
            if (dyMaterial[i] == null)
            {
                continue;
            }            
            dyMaterial[i].SetVector("_Area", wordArea);
        }
    }

    void LateUpdate()
    {
        Clip();
    }

    void OnDestroy()
    {
        if (dyMaterial == null)
        {
            return;
        }
        for (int i = 0; i < dyMaterial.Length; i++)
        {
            // The materials that subclasses create with new Material are destroyed together with
            // this component.
            DestroyImmediate(dyMaterial[i]);
            dyMaterial[i] = null;
        }
    }
}
