/*
 * Scene NPC actor. Init sets a head name label and starts its animation. A click turns it toward
 * the main player and shows its type's talk text as a bubble, which is held here as a flag and its
 * text.
 */
using UnityEngine;

/// <summary>
/// 场景NPC：可以点击对话，头顶有气泡，对话时镜头按 Focus 参数对准它。
/// </summary>
public class NPC : SmartActor
{
    /// <summary>对话时镜头的偏转角度和距离（0表示不调整）</summary>
    public float FocusX = 0f;
    public float FocusY = 0f;
    public float FocusDistance = 0f;
    protected bool showBubble = false;
    protected string bubbleText = string.Empty;

    public new NPCInfo actorInfo
    {
        // Gives null when the base actor info is not an NPCInfo.
        get { return base.actorInfo as NPCInfo; }
        set { base.actorInfo = value; }
    }

    protected new void Awake()
    {
        base.Awake();
        typeID = ObjectType.NPC;
    }

    protected override void Init()
    {
        base.Init();
        // Adds the head text component only when none is set, so calling Init again does not add a
        // second one.
        if (headTextCtrl == null) headTextCtrl = gameObject.AddComponent<HeadTextCtrl>();
        if (actorInfo != null) headTextCtrl.SetName(actorInfo.Name);
        if (rendererCtrl != null) rendererCtrl.Init(actorInfo, fxCtrl);
        InitAnimation();
        inited_ = true;
    }

    public void ShowBubble(string _text)
    {
        // A null text becomes empty, so bubbleText is never null.
        bubbleText = _text ?? string.Empty;
        showBubble = true;
    }

    public void CancelBubble()
    {
        showBubble = false;
        bubbleText = string.Empty;
    }

    /// <summary>
    /// 被点击：转向主角，显示对白气泡
    /// </summary>
    public void BeClick()
    {
        if (GameCenter.curMainPlayer != null) FaceTo(GameCenter.curMainPlayer.transform.position);
        // NPCs with no talk text show no bubble on click.
        if (actorInfo != null && !string.IsNullOrEmpty(actorInfo.Talk)) ShowBubble(actorInfo.Talk);
    }
}
