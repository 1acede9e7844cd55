/*
 * Moves this object diagonally left and up at one random speed. When it passes either bound, it
 * jumps back to a random start on that axis with a new speed and scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Kaisjiemian_shupian : MonoBehaviour
{
    public float position_x;
    public float position_y;
    public float position_sd;
    public float localScale_daxiao;
    

    void Start()
    {
        position_x = Random.Range(11f,15f);
        // The int -14 is converted to float, so the start lies between -14 and -7.
        position_y = Random.Range(-7f,-14);
        position_sd = Random.Range(0.007f,0.02f);
        localScale_daxiao = Random.Range(0.1f, 0.8f);

    }

    void Update()
    {
        
        if (position_x > -12) 
        { 
            // Both axes share position_sd, so a reset on one axis also changes the other's speed;
            // at 0.01 per frame, x goes from 13 to -12 in 2500 frames.
            position_x = position_x - position_sd; 
        }
        else if (position_x < -12)
        { 
            position_x = Random.Range(11f, 15f); 
            position_sd = Random.Range(0.007f, 0.02f);
            localScale_daxiao = Random.Range(0.1f,0.8f);
        }

        if (position_y < 8)
        { 
            position_y = position_y + position_sd; 
        }
        else if (position_y > 8)
        {
            position_y = Random.Range(-7f, -14);
            position_sd = Random.Range(0.007f, 0.02f);
            localScale_daxiao = Random.Range(0.1f, 0.8f);
        }
        transform.position = new Vector3(position_x,position_y,1);
        transform.localScale = new Vector3(localScale_daxiao,localScale_daxiao,1);
    }
}
