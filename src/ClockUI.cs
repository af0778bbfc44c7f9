using UnityEngine;
using UnityEngine.UI;

public class ClockUI : MonoBehaviour {
    /// <summary>
    /// 1800 real seconds per in-game day means one in-game hour lasts 75 real seconds and one
    /// in-game minute lasts 1.25 seconds.
    /// </summary>
    private const float REAL_SECONDS_PER_INGAME_DAY = 1800f;
    // this is the main time variable, can be used for any timed events
    // in the game so that they are in sync with the actual clock
    // it goes from 0 (midnight) 0.25 (6am) .. 1.0 (next midnight)
    public float day = 0.334f;

    private float timeLimit = 0.1f;
    private float timeBonus;

    // clock hands
    private Transform clockHourHandTransform;
    private Transform clockMinuteHandTransform;

    // text that reads out the current time
    private Text timeText;

    public VectorValue position;
    private bool damage;
    private int hunger;
    private int damagelvl;
    public PlayerMovement playerm;

    private void Awake() {
        timeBonus = timeLimit - (timeLimit / 5);
        clockHourHandTransform = transform.Find("hourHand");
        clockMinuteHandTransform = transform.Find("minuteHand");
        timeText = transform.Find("timeText").GetComponent<Text>();
    }

    private void Start() {
        day = position.day;
        hunger = position.hunger;
    }

    private void Update() {
        // day keeps growing past 1. Every readout below takes % 1f, so the clock wraps at
        // midnight.
        day = day + Time.deltaTime / REAL_SECONDS_PER_INGAME_DAY;
        float dayNormalized = day % 1f;

        // hour hand should rotate all the way once per day
        float hourHandRotationDegreesPerDay = 360f;
        clockHourHandTransform.eulerAngles = new Vector3(0, 0, -dayNormalized * hourHandRotationDegreesPerDay);

        // minute hand should rotate 24 times per day
        float minuteHandRotationInDays = 24f;
        // For example, at dayNormalized = 0.5 (noon) the hour hand is at -180° and the minute hand
        // at -4320°. That is twelve whole turns, so the minute hand points straight up.
        clockMinuteHandTransform.eulerAngles = new Vector3(0, 0, -dayNormalized * hourHandRotationDegreesPerDay * minuteHandRotationInDays);
        
        // sets the readout text to display the time, in 24hr
        string hoursStr = Mathf.Floor(dayNormalized*24f).ToString("00");
        string minutesStr = (Mathf.Floor((dayNormalized*24f) % 1f * 60f)).ToString("00");
        timeText.text = hoursStr + ":" + minutesStr;
        
        // At milestone 1, damage is a quarter of current health using integer division (37 gives
        // 9), every second minute. Otherwise it is a fixed 5 every third minute.
        if (playerm.getMilestone() == 1) {
            hunger = 2;
            damagelvl = playerm.getHealth() / 4;
        }
        else {
            hunger = 3;
            damagelvl = 5;
        }
        // The damage flag makes this fire once per matching in-game minute, not on every frame of
        // it. The flag clears once the minute no longer divides by hunger.
        if ((getMin() % hunger == 0) && !damage) {
            playerm.TakeDamageNoSound(damagelvl);
            damage = true;
        }
        else if(getMin() % hunger != 0) {
            damage = false;
        }
    }

    public float getHour() {
        return Mathf.Floor((day % 1f) * 24f);
    }
    public float getMin() {
        // For example, day 0.5001082 gives 12.0026 hours, which is minute 0.
        return Mathf.Floor((((day % 1f) * 24f) % 1f) * 60f);
    }

}
