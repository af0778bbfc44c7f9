/*
 * Moves the object around a rectangle, going up, right, down, then left at a constant speed, with
 * each leg lasting its configured number of seconds, and then starts over. The timers are counted
 * down in turn and clamped to zero. A previous timer reaching zero is what lets the next leg run.
 */
using UnityEngine;

public class EnemyMovment : MonoBehaviour
{
    public float speed = 2f;
    public float unitimeValueOne = 5f;
    public float unitimeValueTwo = 2f;
    public float unitimeValueTree = 5f;
    public float unitimeValueFour = 2f;

    private float timeValueOne;
    private float timeValueTwo;
    private float timeValueTree;
    private float timeValueFour;


    // Start is called before the first frame update
    void Start()
    {
        timeValueOne = unitimeValueOne;
        timeValueTwo = unitimeValueTwo;
        timeValueTree = unitimeValueTree;
        timeValueFour = unitimeValueFour;



    }

    void Update()
    {
        if (timeValueOne > 0)
        {

            timeValueOne -= Time.deltaTime;
            transform.Translate(Vector2.up * speed * Time.deltaTime);
        }
        else
        {
            // Clamping to exactly zero is what the next leg's equality test waits for.
            timeValueOne = 0;
        }
        if (timeValueOne == 0 && timeValueTwo > 0)
        {
            timeValueTwo -= Time.deltaTime;
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
        else if (timeValueTwo < 0)
        {
            timeValueTwo = 0;
        }

        if (timeValueTwo == 0 && timeValueTree > 0)
        {
            timeValueTree -= Time.deltaTime;
            transform.Translate(Vector2.down * speed * Time.deltaTime);
        }
        else if (timeValueTree < 0)
        {
            timeValueTree = 0;
        }
        if (timeValueTree == 0 && timeValueFour > 0)
        {
            timeValueFour -= Time.deltaTime;
            transform.Translate(Vector2.left * speed * Time.deltaTime);
        }
        else if (timeValueFour < 0)
        {
            timeValueFour = 0;
        }
        // Once all four timers are zero they are refilled from the inspector values, so the loop
        // repeats. For example, with 5, 2, 5 and 2 seconds at speed 2, the path is a 10 by 4 unit
        // rectangle.
        if (timeValueOne == 0 && timeValueTwo == 0 && timeValueTree == 0 && timeValueFour == 0)
        {
            timeValueOne = unitimeValueOne;
            timeValueTwo = unitimeValueTwo;
            timeValueTree = unitimeValueTree;
            timeValueFour = unitimeValueFour;


        }
    }



    void OnCollisionEnter2D(Collision2D collision)
    {



    }



}
