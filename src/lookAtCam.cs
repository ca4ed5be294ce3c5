/*
 * Turns the object to face target each LateUpdate, either easing toward it or snapping with a
 * custom up vector.
 */
using System;
using UnityEngine;

[Serializable]
public partial class lookAtCam : MonoBehaviour
{
    public Transform    target;
    public float        damping;
    public bool         smooth;
    // The up vector of the instant LookAt.
    public float        x, y, z;

    public lookAtCam()
    {
        damping     = 6.0f;
        smooth      = true;
    }

    public virtual void LateUpdate()
    {
        if (target)
            if (smooth)
            {
                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                // With damping 6 and deltaTime 0.02, each frame covers 12% of the remaining angle.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*damping);
            }
            else
                transform.LookAt(target, new Vector3(x, y, z));
    }

    public virtual void Start()
    {
        // Freezing physics rotation keeps the rigidbody from undoing the turn set here.
        if (rigidbody)
            rigidbody.freezeRotation = true;
    }

    public virtual void Main()
    {
    }
}
