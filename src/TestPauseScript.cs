/*
 * Unity component whose pause method only writes a fixed debug message.
 */
using UnityEngine;
using ADMOB_UNITY;

using UnityEngine.UI;
public class TestPauseScript : MonoBehaviour {
  public  void FncPause (){
      Debug.Log("Hello World");
  }

  public void ABSC(){}
}
