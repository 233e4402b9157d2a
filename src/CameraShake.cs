using UnityEngine;

/// <summary>
/// Sits on the match camera. DoShake moves the camera around its resting place for shakeDuration
/// seconds, then puts it back.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static CameraShake _CameraShake;
    public float shakeDuration = 0.5f;
    public float shakeAmount = 0.1f;

    private Vector3 originalPosition;
    private float shakeEndTime;
    private bool isShaking;

    void Awake()
    {
        _CameraShake = this;
    }

    public void DoShake()
    {
        // A shake during a shake only lengthens it, so the resting place is kept.
        if (!isShaking)
        {
            originalPosition = transform.localPosition;
        }
        shakeEndTime = Time.time + shakeDuration;
        isShaking = true;
    }

    void Update()
    {
        if (!isShaking)
        {
            return;
        }

        if (Time.time < shakeEndTime)
        {
            transform.localPosition = originalPosition + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0f);
        }
        else
        {
            transform.localPosition = originalPosition;
            isShaking = false;
        }
    }
}
