using UnityEngine;

[System.Serializable]
public class RotateBySpeed : MonoBehaviour{
    public Vector3 mySpeed;
    public RotateBySpeed() {
    // Zero by default, so nothing turns until a speed is set in the Inspector.
    mySpeed = new Vector3(0,0,0);
  }

  // Update is called once per frame
  public virtual void Update () {
    // mySpeed is in Euler degrees per frame, so the turn rate depends on frame rate.
    transform.Rotate(mySpeed);
  }
}
