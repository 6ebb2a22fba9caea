using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
    
    }
    
    // Update is called once per frame
    public virtual void Update () {
        // Turns one degree around Y per frame, so the speed depends on frame rate. At 60 fps that
        // is 60 degrees a second.
        transform.Rotate(Vector3.up);
    }
}
