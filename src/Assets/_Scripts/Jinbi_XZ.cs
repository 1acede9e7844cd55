/*
 * Drives a pickup that is launched with a random force and placed above the current level's Guai
 * clone. It rests on the ground strip until the object named Zhujiao_yuzhiti touches it. It then
 * counts once, is kicked upward and is destroyed after a frame countdown. The private pingtai_PZ
 * flag links the callbacks: while false the pickup is pinned to the ground, and once true the
 * pinning stops and the countdown in Update starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Jinbi_XZ: MonoBehaviour
{
    /// <summary>
    /// Set once by OnTriggerEnter2D and never cleared, so each instance increments
    /// Jinbi_UI_text.Shuzhi_int at most once.
    /// </summary>
    bool pingtai_PZ;
    Rigidbody2D m_Rigidbody2D;
    void Start()
    {
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        // Integer Random.Range excludes its maximum, so the push is x in -400..399 and y in
        // 100..499. The force is applied on the next physics step, after the teleport below.
        m_Rigidbody2D.AddForce(new Vector2(Random.Range(-400,400),Random.Range(100,500))); 

        // Values 1 to 4 choose which Guai clone to spawn above and how high (2, 2.5, 2.8 or 2
        // units). Zero or negative values fall to default and, like values above 4, leave the
        // spawn position unchanged.
        if (Guanka_ui.Shuzi_zhi <= 4 )
       {        
            switch (Guanka_ui.Shuzi_zhi)
            {
            case 1:
                if (GameObject.Find("Guai_01(Clone)"))
                {
                    transform.position = new Vector3(GameObject.Find("Guai_01(Clone)").transform.position.x, GameObject.Find("Guai_01(Clone)").transform.position.y + 2f, GameObject.Find("Guai_01(Clone)").transform.position.z);
                }
                else
                {
                    // If that clone no longer exists, the pickup falls back to the world origin.
                    transform.position = new Vector3(0,0,0);
                } break;

            case 2:
                if (GameObject.Find("Guai_02(Clone)"))
                {
                    transform.position = new Vector3(GameObject.Find("Guai_02(Clone)").transform.position.x, GameObject.Find("Guai_02(Clone)").transform.position.y + 2.5f, GameObject.Find("Guai_02(Clone)").transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(0, 0, 0);
                }break;

            case 3:
                if (GameObject.Find("Guai_03(Clone)"))
                {
                    transform.position = new Vector3(GameObject.Find("Guai_03(Clone)").transform.position.x, GameObject.Find("Guai_03(Clone)").transform.position.y + 2.8f, GameObject.Find("Guai_03(Clone)").transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(0, 0, 0);
                }break;

            case 4:
                if (GameObject.Find("Guai_04(Clone)"))
                {
                    transform.position = new Vector3(GameObject.Find("Guai_04(Clone)").transform.position.x, GameObject.Find("Guai_04(Clone)").transform.position.y + 2f, GameObject.Find("Guai_04(Clone)").transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(0, 0, 0);
                }break;

                default : break;
          }
       }


    }

    /// <summary>
    /// Counts frames, not seconds, and only after pickup. From 70 the object is destroyed on the
    /// 70th Update (about 1.2 s at 60 fps), and the count keeps running while Time.timeScale is 0.
    /// </summary>
    int Daojishi = 70;
    void Update(){

        // Catches an uncollected pickup that drops below the ground strip and snaps it back to the
        // resting height -2.55 that OnTriggerStay2D also uses.
        if (transform.position.y <= -3f && !pingtai_PZ)
        {
            transform.position = new Vector3(transform.position.x, -2.55f, transform.position.z);
        }

        if (Daojishi >= 0 && pingtai_PZ)
        {
            Daojishi--;
            if (Daojishi <= 0)
            {
                Destroy(gameObject);

            }
        }
        
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.name == "Zhujiao_yuzhiti" )
        {
            if (!pingtai_PZ)
            {
                pingtai_PZ = true;

                // The flag check above limits the upward kick to one; the layer change then puts
                // the pickup under the collision rules of layer wuti.
                m_Rigidbody2D.AddForce(new Vector2(0, 600));

                gameObject.layer = LayerMask.NameToLayer("wuti");

                Jinbi_UI_text.Shuzhi_int++;
            }
            
            
        }

        
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // Only while uncollected: holds the pickup at y -2.55 and, beyond x ±8, nudges it 0.08
        // units back toward the centre on each stay callback, so a sideways launch drifts back
        // within reach.
        if (collision.gameObject.name == "Changj_dimian" && !pingtai_PZ)
        {
            transform.position = new Vector3(transform.position.x, -2.55f, transform.position.z);
            if (transform.position.x <= -8)
            {
                transform.position = new Vector3(transform.position.x + 0.08f, transform.position.y, transform.position.z);
                
            }
            else if (transform.position.x >= 8)
            {
                transform.position = new Vector3(transform.position.x - 0.08f, transform.position.y, transform.position.z);
            }
        }
    }
}
