using UnityEngine;
public class FXCtrl : MonoBehaviour
{
}
