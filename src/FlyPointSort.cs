/// <summary>
/// Teleport point kinds: openUI 0, targetScene 1, recall 2, CurrScene 3.
/// </summary>
public enum FlyPointSort
{
    openUI,
    targetScene,
    recall,
    CurrScene
}
