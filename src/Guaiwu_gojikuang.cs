/*
 * Drives many monster hitboxes and detection zones from one script, choosing behaviour by the
 * object's own name, with or without the "(Clone)" suffix. Start caches the Guai_03 and Guai_04
 * objects. Update keeps each box on its monster's position and facing, which is the sign of
 * localScale.x. OnTriggerEnter2D reacts when a box touches Zhujiao_yuzhiti: it lowers the static
 * Zhujiao_hopeng.zhujiao_HP and sets Zhujiao_kz.begoji_kg, or it pushes Guai_03 or Guai_04 state
 * values. OnTriggerStay2D lets Guai_04's detection zones randomly switch Dozuo04_guanlqi or turn
 * the monster around while the player stays inside.
 */
using UnityEngine;

public class Guaiwu_gojikuang : MonoBehaviour
{
    /// <summary>
    /// Set once in Start and never refreshed; GameObject.Find returns null when neither name exists
    /// at that moment.
    /// </summary>
    GameObject Guaiwu_yzt_03;
    GameObject Guaiwu_yzt_04;


    // Start is called before the first frame update
    void Start()
    {
        // A monster placed in the scene keeps its plain name, while one spawned with Instantiate
        // gets "(Clone)" appended, so both names are tried.
        if (GameObject.Find("Guai_03"))
        {
            Guaiwu_yzt_03 = GameObject.Find("Guai_03");
        }
        else
        {
            Guaiwu_yzt_03 = GameObject.Find("Guai_03(Clone)");
        }

        if (GameObject.Find("Guai_04"))
        {
            Guaiwu_yzt_04 = GameObject.Find("Guai_04");
        }
        else
        {
            Guaiwu_yzt_04 = GameObject.Find("Guai_04(Clone)");
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The Guai_03 block runs only while such an object exists, so its boxes stop following
        // once the monster is gone.
        if (GameObject.Find("Guai_03") || GameObject.Find("Guai_03(Clone)"))
        {
            if (gameObject.name == "Guaiwu_shanghaikuang_03(Clone)" || gameObject.name == "Guaiwu_shanghaikuang_03")
            {
                // The damage box copies the monster's full position but only its horizontal
                // facing; y and z scale stay 1.
                transform.position = new Vector3(Guaiwu_yzt_03.transform.position.x, Guaiwu_yzt_03.transform.position.y, Guaiwu_yzt_03.transform.position.z);
                transform.localScale = new Vector3(Guaiwu_yzt_03.transform.localScale.x, 1, 1);
            }
            // This runs after the copy above in the same frame. In state 7 the box keeps the
            // monster's x, is pinned to y = -1.95, and has its collider offset reset to zero.
            if (Guai_03.Dozuo_guanlqi == 7)
            {
                if (gameObject.name == "Guaiwu_shanghaikuang_03(Clone)" || gameObject.name == "Guaiwu_shanghaikuang_03")
                {
                    transform.position = new Vector3(transform.position.x, -1.95f, transform.position.z);
                    transform.localScale = new Vector3(Guaiwu_yzt_03.transform.localScale.x, 1, 1);
                    GetComponent<BoxCollider2D>().offset = new Vector2(0, 0);
                }
            }

            // Range boxes follow only the monster's x; their y and z stay where the box was
            // spawned.
            if (gameObject.name == "Guaiwu_gojifanwe_03(Clone)" || gameObject.name == "Guaiwu_gojifanwe_03")
            {
                transform.position = new Vector3(Guaiwu_yzt_03.transform.position.x, transform.position.y, transform.position.z);
                transform.localScale = new Vector3(Guaiwu_yzt_03.transform.localScale.x, 1, 1);
            }
            if (gameObject.name == "Guaiwu_gojifanwe2_03(Clone)" || gameObject.name == "Guaiwu_gojifanwe2_03")
            {
                transform.position = new Vector3(Guaiwu_yzt_03.transform.position.x, transform.position.y, transform.position.z);
                transform.localScale = new Vector3(Guaiwu_yzt_03.transform.localScale.x, 1, 1);
            }
        }

        if (gameObject.name == "Guaiwu04_fanwui_01_JS(Clone)" || gameObject.name == "Guaiwu04_fanwui_01_JS")
        {
            transform.position = new Vector3(Guaiwu_yzt_04.transform.position.x, Guaiwu_yzt_04.transform.position.y, Guaiwu_yzt_04.transform.position.z);
            transform.localScale = new Vector3(Guaiwu_yzt_04.transform.localScale.x, 1, 1);
        }
        if (gameObject.name == "Guaiwu04_fanwui_02_JS(Clone)" || gameObject.name == "Guaiwu04_fanwui_02_JS")
        {
            transform.position = new Vector3(Guaiwu_yzt_04.transform.position.x, Guaiwu_yzt_04.transform.position.y, Guaiwu_yzt_04.transform.position.z);

            // This box faces opposite to the monster: a scale.x of 1 gives -1, and -1 gives 1. Any
            // other x value leaves the box's scale unchanged. OnTriggerStay2D turns the monster
            // around, and this rule then mirrors the box on the next frame.
            if (Guaiwu_yzt_04.transform.localScale.x == 1)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else if (Guaiwu_yzt_04.transform.localScale.x == -1)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }

        }
        if (gameObject.name == "Guaiwu04_shanghai(Clone)" || gameObject.name == "Guaiwu04_shanghai")
        {
            transform.position = new Vector3(Guaiwu_yzt_04.transform.position.x, Guaiwu_yzt_04.transform.position.y, Guaiwu_yzt_04.transform.position.z);
            transform.localScale = new Vector3(Guaiwu_yzt_04.transform.localScale.x, 1, 1);
        }
        if (gameObject.name == "Guaiwu04_YCJC" || gameObject.name == "Guaiwu04_YCJC(Clone)")
        {
            transform.position = new Vector3(Guaiwu_yzt_04.transform.position.x, Guaiwu_yzt_04.transform.position.y, Guaiwu_yzt_04.transform.position.z);
            transform.localScale = new Vector3(Guaiwu_yzt_04.transform.localScale.x, 1, 1);
        }
        if (gameObject.name == "Guaiwu04_gedang" || gameObject.name == "Guaiwu04_gedang(Clone)")
        {
            transform.position = new Vector3(Guaiwu_yzt_04.transform.position.x, Guaiwu_yzt_04.transform.position.y, Guaiwu_yzt_04.transform.position.z);
            transform.localScale = new Vector3(Guaiwu_yzt_04.transform.localScale.x, 1, 1);

        }

    }



    /// <summary>
    /// Each box checks its own name, then the other collider's name; the player's hurt box is the
    /// object named Zhujiao_yuzhiti.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (gameObject.name == "Guaiwu_gojikuang_01" || gameObject.name == "Guaiwu_gojikuang_01(Clone)")
        {
            string dazhe_biaoqian = collision.gameObject.name;

            if (dazhe_biaoqian == "Zhujiao_yuzhiti")
            {
                // Every hit deals a base 10 damage, and the exact y position picks the extra
                // effect. Example: a box at y = -1.88 deals 10 + 18 = 28 and sets begoji_kg to 1
                // or 2, because Random.Range with ints excludes the upper bound.
                Zhujiao_hopeng.zhujiao_HP -= 10f;
                if (transform.position.y == -0.6f)
                {
                    Zhujiao_kz.begoji_kg = 3;
                }
                if (transform.position.y == -1.88f)
                {
                    Zhujiao_kz.begoji_kg = Random.Range(1, 3);
                    Zhujiao_hopeng.zhujiao_HP -= 18f;
                }
                // Removes whichever "(Clone)" copy Find returns, which is not necessarily this
                // object; a box with the plain scene name is left in place.
                if (GameObject.Find("Guaiwu_gojikuang_01(Clone)"))
                {
                    Destroy(GameObject.Find("Guaiwu_gojikuang_01(Clone)"));
                }
            }
        }
        if (gameObject.name == "Guaiwu_gojikuang_02" || gameObject.name == "Guaiwu_gojikuang_02(Clone)")
        {
            string dazhe_biaoqian = collision.gameObject.name;
            if (dazhe_biaoqian == "Zhujiao_yuzhiti")
            {
                // A low hit deals 7 to 14 damage and sets begoji_kg to 3, but only when x is not
                // exactly 2 or -2.
                if (transform.position.y == -1.94f && transform.position.x != -2 && transform.position.x != 2)
                {
                    Zhujiao_hopeng.zhujiao_HP -= Random.Range(7, 15);
                    Zhujiao_kz.begoji_kg = 3;
                }
                // && binds before ||, so this holds exactly when x is 2 or -2, and it deals 5 to 7
                // damage. The two branches exclude each other, and a box matching neither deals
                // nothing but is still removed below.
                if (transform.position.x == 2 || transform.position.x == -2 && transform.position.x != 0)
                {
                    Zhujiao_hopeng.zhujiao_HP -= Random.Range(5, 8);
                    Zhujiao_kz.begoji_kg = Random.Range(1, 3);
                }
                if (GameObject.Find("Guaiwu_gojikuang_02(Clone)"))
                {
                    Destroy(GameObject.Find("Guaiwu_gojikuang_02(Clone)"));
                }

            }
        }

        if (gameObject.name == "Guaiwu_gojikuang_sheto_02" || gameObject.name == "Guaiwu_gojikuang_sheto_02(Clone)")
        {
            string dazhe_biaoqian = collision.gameObject.name;
            if (dazhe_biaoqian == "Zhujiao_yuzhiti")
            {
                // Deals 3 to 6 damage and sets begoji_kg to 1 or 2.
                Zhujiao_hopeng.zhujiao_HP -= Random.Range(3, 7);
                Zhujiao_kz.begoji_kg = Random.Range(1, 3);
                // Destroy is deferred to the end of the frame, so the Find below can still return
                // this same object.
                Destroy(gameObject);
                if (GameObject.Find("Guaiwu_gojikuang_sheto_02(Clone)"))
                {
                    Destroy(GameObject.Find("Guaiwu_gojikuang_sheto_02(Clone)"));
                }

            }
        }

        if (gameObject.name == "Guaiwu_gojifanwe_03" || gameObject.name == "Guaiwu_gojifanwe_03(Clone)")
        {
            string dazhe_biaoqian = collision.gameObject.name;
            if (dazhe_biaoqian == "Zhujiao_yuzhiti")
            {
                // Touching the player matters only while Guai_03 is in state 8 or 6; it then sets
                // Guai_03_yingzhi and drops the state to 2.
                if (Guai_03.Dozuo_guanlqi == 8 || Guai_03.Dozuo_guanlqi == 6)
                {
                    Guai_03.Guai_03_yingzhi = true;
                    Guai_03.Dozuo_guanlqi = 2;
                }
            }
        }
        if (gameObject.name == "Guaiwu_gojifanwe2_03" || gameObject.name == "Guaiwu_gojifanwe2_03(Clone)")
        {
            string dazhe_biaoqian = collision.gameObject.name;
            if (dazhe_biaoqian == "Zhujiao_yuzhiti")
            {
                // Same as the first range box, but also sets fang_sheng.
                if (Guai_03.Dozuo_guanlqi == 8 || Guai_03.Dozuo_guanlqi == 6)
                {
                    Guai_03.Guai_03_yingzhi = true;
                    Guai_03.Dozuo_guanlqi = 2;
                    Guai_03.fang_sheng = true;
                }
            }
        }

        if (gameObject.name == "Guaiwu_shanghaikuang_03" || gameObject.name == "Guaiwu_shanghaikuang_03(Clone)")
        {
            string dazhe_biaoqian = collision.gameObject.name;
            if (dazhe_biaoqian == "Zhujiao_yuzhiti")
            {
                // Deals 13 damage on any touch. State 2 adds begoji_kg 1 or 2; state 7 sets
                // begoji_kg to 3 and deals another 13, for 26 in total.
                Zhujiao_hopeng.zhujiao_HP -= 13f;
                if (Guai_03.Dozuo_guanlqi == 2)
                {
                    Zhujiao_kz.begoji_kg = Random.Range(1, 3);
                }
                if (Guai_03.Dozuo_guanlqi == 7)
                {
                    Zhujiao_kz.begoji_kg = 3;
                    Zhujiao_hopeng.zhujiao_HP -= 13f;
                }
                Destroy(gameObject);
                if (GameObject.Find("Guaiwu_shanghaikuang_03(Clone)"))
                {
                    Destroy(GameObject.Find("Guaiwu_shanghaikuang_03(Clone)"));
                }
            }
        }


        //Guaiwu04_shanghai
        if (gameObject.name == "Guaiwu04_shanghai" || gameObject.name == "Guaiwu04_shanghai(Clone)")
        {
            if (collision.gameObject.name == "Zhujiao_yuzhiti")
            {
                // Deals 6 damage and sets begoji_kg to 1 or 2, then the box removes itself so it
                // hits only once.
                Zhujiao_hopeng.zhujiao_HP -= 6f;
                Zhujiao_kz.begoji_kg = Random.Range(1, 3);
                Destroy(gameObject);
            }
        }
        //Guaiwu04_gedang
        if (gameObject.name == "Guaiwu04_gedang" || gameObject.name == "Guaiwu04_gedang(Clone)")
        {
            // Reacts to the player's attack box, not the hurt box: Guai_04 goes to state 11 and
            // this box is removed.
            if (collision.gameObject.name == "Zhujiao_gojikuan" || collision.gameObject.name == "Zhujiao_gojikuan(Clone)")
            {
                Guai_04.Dozuo04_guanlqi = 11;
                Destroy(gameObject);
            }
        }
    }


    /// <summary>
    /// Unity calls this every physics step while the overlap lasts, so the random rolls below
    /// repeat at the physics rate.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collider)
    {
        if (gameObject.name == "Guaiwu04_fanwui_01_JS" || gameObject.name == "Guaiwu04_fanwui_01_JS(Clone)")
        {
            if (collider.gameObject.name == "Zhujiao_yuzhiti")
            {
                if (Guai_04.Dozuo04_guanlqi == 0 || Guai_04.Dozuo04_guanlqi == 1)
                {
                    // Random.Range(1, 60) yields 1 to 59, a 1 in 59 chance per step to move
                    // Guai_04 from state 0 or 1 to state 2.
                    if (Random.Range(1, 60) == 10)
                    {
                        Guai_04.Dozuo04_guanlqi = 2;
                    }
                }
            }
        }
        //Guaiwu04_fanwui_02_JS
        if (gameObject.name == "Guaiwu04_fanwui_02_JS" || gameObject.name == "Guaiwu04_fanwui_02_JS(Clone)")
        {
            if (collider.gameObject.name == "Zhujiao_yuzhiti")
            {
                if (Guai_04.Dozuo04_guanlqi == 0 || Guai_04.Dozuo04_guanlqi == 1)
                {
                    // Turns the monster around while the player stays in this zone during state 0
                    // or 1; Update then mirrors this zone to the monster's new facing.
                    if (Guaiwu_yzt_04.transform.localScale.x == 1)
                    {
                        Guaiwu_yzt_04.transform.localScale = new Vector3(-1, 1, 1);
                    }
                    else if (Guaiwu_yzt_04.transform.localScale.x == -1)
                    {
                        Guaiwu_yzt_04.transform.localScale = new Vector3(1, 1, 1);
                    }
                }
            }
        }
        //Guaiwu04_YCJC
        if (gameObject.name == "Guaiwu04_YCJC" || gameObject.name == "Guaiwu04_YCJC(Clone)")
        {
            // Any collider except the two Guai_04 detection zones counts.
            if (collider.gameObject.name != "Guaiwu04_fanwui_01_JS" && collider.gameObject.name != "Guaiwu04_fanwui_01_JS(Clone)" && collider.gameObject.name != "Guaiwu04_fanwui_02_JS" && collider.gameObject.name != "Guaiwu04_fanwui_02_JS(Clone)")
            {
                // Yields 1 to 129, a 1 in 129 chance per physics step to set state 6.
                if (Random.Range(1, 130) == 7)
                {
                    Guai_04.Dozuo04_guanlqi = 6;
                }
            }
        }
    }
}
