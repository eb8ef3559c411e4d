using System;

//场景
[Serializable]
public class SceneRef
{
    public int id;
    public string name;
    public string des;
    public SceneType sort;
    public bool fatigueEnable;
}
