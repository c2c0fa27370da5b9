using UnityEngine;


public class PanelFadeOut : MonoBehaviour {

  public GameObject  fade;
  // Use this for initialization
  void Start () {

    // Shows the fade object when the scene starts.
    fade.SetActive(true);
  	
  }
  

}
