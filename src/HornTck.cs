/*
 * Popup panel that sends its input text as a world-channel horn message through the chat manager,
 * or cancels. Either button then hides the panel by deactivating its GameObject.
 */
using UnityEngine;

public class HornTck : MonoBehaviour
{
 public UIInput conmentInput;
 
 public GameObject sendBtn;
 public GameObject cancelBtn;

 private void Awake()
 {
  if (sendBtn != null)
  {
   UIEventListener.Get(sendBtn).onClick = ClickSend;
  }
  if (cancelBtn != null)
  {
   UIEventListener.Get(cancelBtn).onClick = ClickCancel;
  }
   
 }

 void OnEnable()
 {
 }

    void OnDisable()
    {
    }

 void ClickSend(GameObject go)
 {
  string conment_str = conmentInput.value;

  GameCenter.chatMng.SendHorn(conment_str, (int)ChatInfo.Type.World,string.Empty);
  Close();
 }

 void ClickCancel(GameObject go)
 {
  Close();
 }
 
 
 void Close()
 {
  gameObject.SetActive(false);
 }
}
