/*
 * Sets the playback speed of the "idle" clip on the assigned object's Animation component once, at
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class PlantIdleAnimator : MonoBehaviour
{
    public GameObject plant001;
    public float animation_speed;
    public PlantIdleAnimator() {
    animation_speed = 1.01f;
  }

  // Use this for initialization
  public virtual void Start(){
      plant001.GetComponent<Animation>()["idle"].speed = animation_speed;
  }
}
