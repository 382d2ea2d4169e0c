/*
 * Flickers a string of lights. Every repeatTime physics steps, each light that is on switches off
 * and each light that is off switches on with a one-in-three chance.
 */
using UnityEngine;

public class LightwireScript : MonoBehaviour {
  /// <summary>
  /// Counted in FixedUpdate calls, not seconds.
  /// </summary>
  public int repeatTime = 10;
  private Renderer[] lightsRendererArr;
  private int lightCount;
  private bool[] lightsBoolArr;
  private int elapsedTime;
  // Use this for initialization
  void Start () {
    // Captured once at Start, so the lights switched off later stay in the array.
    lightsRendererArr = this.transform.GetComponentsInChildren<Renderer>();
    lightCount = lightsRendererArr.Length;
    lightsBoolArr = new bool[lightCount];
  }

  void setLightsFromBoolArr() {
    for(int i = 0; i < lightCount; i++) {
      lightsRendererArr[i].gameObject.SetActive(lightsBoolArr[i]);
    }
  }
	
	void FixedUpdate () {
    elapsedTime++;
    if(elapsedTime >= repeatTime) {
      for(int i = 0; i < lightCount; i++) {
        if(lightsBoolArr[i]) {
          lightsBoolArr[i] = false;
        } else {
          // Random.Range with integers excludes 3, so this is true for 0 out of 0, 1 and 2.
          lightsBoolArr[i] = (Random.Range(0, 3) == 0);
        }
      }

      setLightsFromBoolArr();
      // Subtracting keeps any overshoot instead of resetting the count to zero.
      elapsedTime -= repeatTime;
    }
	}
}
