/*
 * Keeps this object trailing a chosen target. Each physics step it reads PlayerPrefs flags to pick
 * which Dogs entry to follow, then eases its yaw and height toward the target's. It then sits
 * distance units behind the target and aims above it.
 */
using System;
using UnityEngine;


[Serializable]
public partial class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance, height, targetHeightRatio, heightDamping, rotationDamping;
    public GameObject[] Dogs;

    public SmoothFollow()
    {
        distance = 10f;
        height = 5f;
        targetHeightRatio = 0.5f;
        heightDamping = 2f;
        rotationDamping = 3f;
    }

    /// <summary>
    /// Sets the first target; every flag here picks Dogs[0], and with no flag set the assigned
    /// target stays.
    /// </summary>
    public virtual void Awake()
    {
        if (PlayerPrefs.GetInt("GO1") == 1)
            target = Dogs[0].transform;
        if (PlayerPrefs.GetInt("GO2") == 1)
        {
            Debug.Log("GO Dog1");
            target = Dogs[0].transform;
        }
        if (PlayerPrefs.GetInt("GO3") == 1)
            target = Dogs[0].transform;
        if (PlayerPrefs.GetInt("GO4") == 1)
            target = Dogs[0].transform;
        if (PlayerPrefs.GetInt("GO5") == 1)
            target = Dogs[0].transform;
    }

    /// <summary>
    /// Flags are checked in order, so the last one set wins (GO5 over GO1). Dogs needs an entry for
    /// each flag that is set.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("GO1") == 1)
            target = Dogs[0].transform;
        if (PlayerPrefs.GetInt("GO2") == 1)
        {
            Debug.Log("GO Dog1");
            target = Dogs[1].transform;
        }
        if (PlayerPrefs.GetInt("GO3") == 1)
            target = Dogs[2].transform;
        if (PlayerPrefs.GetInt("GO4") == 1)
            target = Dogs[3].transform;
        if (PlayerPrefs.GetInt("GO5") == 1)
            target = Dogs[4].transform;
        {
            float wantedRotationAngle;
            float wantedHeight;
            float currentRotationAngle;
            float currentHeight;
            Quaternion currentRotation;
            wantedRotationAngle = target.eulerAngles.y;
            wantedHeight = target.position.y + height;
            currentRotationAngle = transform.eulerAngles.y;
            currentHeight = transform.position.y;
            // Each step closes part of the gap: with rotationDamping 3 and a 0.02 s step, yaw
            // moves 6% of the way.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
            currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
            transform.position = target.position;
            // Steps back along the smoothed yaw only, so the target's pitch and roll are ignored.
            transform.position -= currentRotation * Vector3.forward * distance;            
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
            // With the defaults, the look point is 2.5 units (5 × 0.5) above the center of mass,
            // or above the pivot when there is no Rigidbody.
            if (target.GetComponent<Rigidbody>())
                transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass + Vector3.up * height * targetHeightRatio);
            else
                transform.LookAt(target.position + Vector3.up * height * targetHeightRatio);
        }
    }
}
