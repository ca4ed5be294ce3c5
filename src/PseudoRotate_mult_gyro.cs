/*
 * Moves the object within a ±0.35 square in local X/Y in response to a tilt vector that
 * accelChange supplies from outside. Each Update runs either the gyro or the accelerometer path.
 * Both smooth the reading relative to a zero reference, scale it, and add only its change since
 * the previous frame to the position. LateUpdate then eases the object back toward the local
 * position it had at Start.
 */
using System;
using UnityEngine;

[Serializable]
public partial class PseudoRotate_mult_gyro : MonoBehaviour
{
    public float        sensH, sensV, sensAccH, sensAccV, smooth, smoothAcceleration;
    public Vector3      zeroAc, accel, curAc, initialPos;
    public bool         gyroEnabled;
    public float        GetAxisV, GetAxisH, diffV, diffH, CurTrPosV, CurTrPosH;

    public PseudoRotate_mult_gyro()
    {
        sensH           = 1;
        sensV           = 1f;
        sensAccH        = 0.2f;
        sensAccV        = 0.2f;
        smooth          = 0.1f;
        smoothAcceleration = 1;
    }

    public virtual void ResetAxes()
    {
        // The current reading becomes neutral. Clearing curAc restarts the filtered offset from
        // rest, so later moves are measured from this pose.
        zeroAc = accel;
        curAc  = Vector3.zero;
    }

    public virtual void Start()
    {
        ResetAxes();
        initialPos = transform.localPosition;
    }

    public virtual void Update()
    {
        if (gyroEnabled)
            GyroActive();
        else
            AccelerationActive();
    }

    public virtual void LateUpdate()
    {
        // This runs after Update has shifted the object and pulls it slowly home: with deltaTime
        // 0.02 the factor is 0.004, closing 0.4% of the gap each frame.
        transform.localPosition = Vector3.Lerp(transform.localPosition,
                                               initialPos,
                                               Time.deltaTime / 5f);
    }

    public virtual void accelChange(Vector3 accelnew)
    {
        accel = accelnew;
    }

    public virtual void AccelerationActive()
    {
        // A low-pass filter with factor deltaTime/smoothAcceleration: at the default 1 and
        // deltaTime 0.02, curAc closes 2% of its gap to the target each frame.
        curAc           =   Vector3.Lerp(curAc, accel-zeroAc, Time.deltaTime/smoothAcceleration);
        GetAxisV        =   curAc.y * sensAccV;
        GetAxisH        =   curAc.x * sensAccH;
        // A sample: if GetAxisV goes from 0.10 to 0.15, diffV is 0.05. The stored values then
        // become the base for the next frame's difference.
        diffV           =   GetAxisV - CurTrPosV;
        diffH           =   GetAxisH - CurTrPosH;
        CurTrPosV       =   GetAxisV;
        CurTrPosH       =   GetAxisH;

        {
            Vector3 position            =   transform.localPosition;
            // The vertical change is subtracted, so tilting up moves the object down. The clamp
            // keeps y within ±0.35.
            position.y                  =   Mathf.Clamp(position.y - diffV, -0.35f, 0.35f);
            transform.localPosition     =   position;
        }

        {
            Vector3 position            =   transform.localPosition;
            position.x                  =   Mathf.Clamp(position.x + diffH, -0.35f, 0.35f);
            transform.localPosition     =   position;
        }
    }

    public virtual void GyroActive()
    {
        // The same filter uses the faster default smooth of 0.1, giving a factor of 0.2 per frame
        // at deltaTime 0.02.
        curAc           =   Vector3.Lerp(curAc, accel-zeroAc, Time.deltaTime/smooth);
        GetAxisV        =   curAc.y*sensV;
        GetAxisH        =   curAc.x*sensH;
        diffV           =   GetAxisV-CurTrPosV;
        diffH           =   GetAxisH-CurTrPosH;
        CurTrPosV       =   GetAxisV;
        CurTrPosH       =   GetAxisH;

        {
            // As in the accelerometer path only the change moves the object, but not inverted.
            Vector3 position            =   transform.localPosition;
            position.y                  =   Mathf.Clamp(position.y + diffV, -0.35f, 0.35f);
            transform.localPosition     =   position;
        }

        {
            Vector3 position            =   transform.localPosition;
            position.x                  =   Mathf.Clamp(position.x + diffH, -0.35f, 0.35f);
            transform.localPosition     =   position;
        }
    }

    public virtual void Main()
    {
    }
}
