using UnityEngine;
public class HeadTextCtrl : MonoBehaviour
{
}
