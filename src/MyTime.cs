using UnityEngine;

// This script calculates the current time in seconds according to the MyTime.Instance.Time variable
public class MyTime : MonoBehaviour
{
    const float TOLERANCE = 0.01f;
    static MyTime _instance;
    public static MyTime Instance { get { return _instance; } }

    private float _lastCheck;

    // Current time in seconds
    public float Time { get; private set; }

    void Awake()
    {
        _instance = this;
        _lastCheck = Time = UnityEngine.Time.time;
        Debug.Log("Time at start" + Time);
    }

    // This time value is corrected periodically when it drifts away from Time.time
    void Update()
    {
        Time += UnityEngine.Time.deltaTime;
        Debug.Log("Time at FirstUpdateFrame" + Time);

        // The cast truncates, so this runs only once Time is a full second past the last check;
        // 0.99 gives 0.
        if ((int)(Time - _lastCheck) > 0)
        {
            float unityTime = UnityEngine.Time.time;
            if (System.Math.Abs(Time - unityTime) > TOLERANCE)
            {
                // Moves halfway: Time 10.05 against engine time 10.00 becomes 10.025.
                float correction = (Time + unityTime) / 2f;
                Debug.Log(string.Format("correction: was {0:F4} now {1:F4}", Time, correction));
                Time = correction;
            }
            Debug.Log("Time at endofFrame" + Time);
            // The next check is measured from engine time, not the corrected Time.
            _lastCheck = unityTime;
            Debug.Log("Time at lastCheck" + _lastCheck);
        }
    }
}
