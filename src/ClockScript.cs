using UnityEngine;

/// <summary>
/// A customer's patience, on its order bubble. It counts scaled time from StartTimer: at half time
/// the customer turns sad with the alarm, and at the end the order fails.
/// </summary>
public class ClockScript : MonoBehaviour {

    public float time = 20f;
    private float elapsed;
    private bool isRunning = false;
    private bool isSad = false;

    public void StartTimer()
    {
        elapsed = 0f;
        isSad = false;
        isRunning = true;
    }

    public void StopTimer()
    {
        isRunning = false;
        Sounds.Instance.TimeLeftAlarmStop();
    }

    void Update()
    {
        if (!isRunning)
        {
            return;
        }
        elapsed += Time.deltaTime;
        int index = transform.parent.GetComponent<CustomerScript>().index;
        GamePlayScript gamePlayScript = FindObjectOfType<GamePlayScript>();
        if (!isSad && elapsed >= time / 2f)
        {
            isSad = true;
            gamePlayScript.SetState(index, true);
            Sounds.Instance.TimeLeftAlarmPlay();
        }
        if (elapsed >= time)
        {
            StopTimer();
            gamePlayScript.FailedOrder(index);
        }
    }
}
