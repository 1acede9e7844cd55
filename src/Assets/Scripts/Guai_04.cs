/*
 * Runs one monster as a per-frame state machine keyed by the static code Dozuo04_guanlqi. Update
 * turns counters, health and random rolls into a code, then a switch plays that code's clip and
 * moves on when the clip ends. The trigger callbacks feed it from outside by lowering guai04_HP
 * and forcing the hit codes 3/4 or code 8. Start spawns helper objects and finds the health bars
 * that Update rescales and the death code destroys. The code, health and BZ_KG are static, so all
 * instances share them, and Guaiwu04_BZ reads them to set up each newly spawned object.
 */
using UnityEngine;

public class Guai_04 : MonoBehaviour
{
    private GameObject guaiwu04_hp_tiao;
    private GameObject guaiwu04_hp_fen;
    private Animator anim;
    /// <summary>
    /// Random roll whose meaning depends on the code: 7 starts walking, 53 and 22 set facing, and 8
    /// stops walking.
    /// </summary>
    private int Xingwe_biangliang;
    public static float guai04_HP = 260;
    /// <summary>
    /// Values 0 to 12 select a case in Update's switch; any other value falls to default and plays
    /// nothing.
    /// </summary>
    public static int Dozuo04_guanlqi = 0;
    /// <summary>
    /// Counts finished hit reactions (codes 3 and 4); at 2 Update forces the block code 10.
    /// </summary>
    private int Gedang_fanji;
    /// <summary>
    /// Counts the same finished hit reactions as Gedang_fanji; at 3 Update forces code 8.
    /// </summary>
    private int Shodaoshanghai;
    private Rigidbody2D m_Rigidbody2D;
    /// <summary>
    /// Counts OnTriggerStay2D calls while touching Zhujiao_yuzhiti; at 200 it forces code 8.
    /// </summary>
    private int Chupeng_zhi;
    /// <summary>
    /// Trailing bar scale; it starts full at 1 and lags behind the real health ratio.
    /// </summary>
    private float Guai04_fen_HP = 1;
    /// <summary>
    /// Set by Guaiwu04_bangzi so that the next Guaiwu04_BZ to start takes its thrown branch; that
    /// Start clears it again.
    /// </summary>
    public static bool BZ_KG = false;
    public float guai04_zuida_HP = 260;
    public GameObject Guaiwu_fanwe1_04;
    public GameObject Guaiwu_fanwe2_04;
    // Start is called before the first frame update
    void Start()
    {
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // Helpers are spawned by prefab name; the death code later destroys them by both their
        // (Clone) and plain names.
        Instantiate(Resources.Load("Guaiwu04_fanwui_01_JS"));
        Instantiate(Resources.Load("Guaiwu04_fanwui_02_JS"));
        Instantiate(Resources.Load("Guaiwu04_YCJC"));
        // Only one Guaiwu_hp_03 is spawned even if several monsters start. Guaiwu_hp_01/02 are
        // then found by name, and Update dereferences them every frame, so both names must resolve
        // here.
        if (!GameObject.Find("Guaiwu_hp_03(Clone)"))
        {
            Instantiate(Resources.Load("Guaiwu_hp_03"));
        }
        guaiwu04_hp_tiao = GameObject.Find("Guaiwu_hp_01");
        guaiwu04_hp_fen = GameObject.Find("Guaiwu_hp_02");

    }

    // Update is called once per frame
    void Update()
    {

        // Captured before the switch calls Play, so after a code change it still describes the
        // previous clip for a frame; each completion check therefore also tests IsName.
        AnimatorStateInfo StateInfo = anim.GetCurrentAnimatorStateInfo(0);

        // Both counters grow together in codes 3 and 4. This block fires after every 2nd finished
        // reaction and the next one after every 3rd; at the 6th both reach their limit, and the
        // later assignment of 8 wins.
        if (Gedang_fanji >= 2)//判断哥布林的格挡次数
        {

            Dozuo04_guanlqi = 10;
            Instantiate(Resources.Load("Guaiwu04_gedang"));
            Gedang_fanji = 0;
        }

        if (Shodaoshanghai >= 3)
        {

            Dozuo04_guanlqi = 8;
            Shodaoshanghai = 0;
        }

        //哥布林的血量控制
        if (guai04_HP <= 0)
        {
            // Health at or below zero forces the death code every frame, overriding any code set
            // above.
            guai04_HP = 0;
            Dozuo04_guanlqi = 7;
        }

        // Bar scale is the health ratio; for example, 130 of 260 gives an x scale of 0.5.
        guaiwu04_hp_tiao.transform.localScale = new Vector3(guai04_HP / guai04_zuida_HP * 1, 1, 1);
        guaiwu04_hp_fen.transform.localScale = new Vector3(Guai04_fen_HP, 1, 1);

        // The trailing bar drops 0.005 per frame until it no longer exceeds the ratio, so a fall
        // from 1 to 0.5 takes 100 frames; it does not grow back if health rises.
        if (Guai04_fen_HP > guai04_HP / guai04_zuida_HP * 1)
        {

            Guai04_fen_HP -= 0.005f;
        }

        if (Dozuo04_guanlqi == 0)
        {
            // Integer Range excludes the upper bound, so each idle frame has a 1 in 249 chance of
            // rolling 7 and starting to walk.
            Xingwe_biangliang = UnityEngine.Random.Range(1, 250);
        }

        // Checked in every code, not only idle, so a 7 left over from the walk rolls also restarts
        // walking.
        if (Xingwe_biangliang == 7)
        {
            Dozuo04_guanlqi = 1;
            // This roll can set the facing for the first walking frame: 53 gives scale 1 and 22
            // gives scale -1.
            Xingwe_biangliang = UnityEngine.Random.Range(1, 150);
        }

        if (Dozuo04_guanlqi == 1)
        {
            if (Xingwe_biangliang == 53)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }

            if (Xingwe_biangliang == 22)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }

            // Scale x 1 walks toward negative x and -1 toward positive x, at 0.07 units per frame.
            // Each step rerolls, and an 8 (1 in 69) returns to idle.
            if (transform.localScale.x == 1)
            {
                transform.position = new Vector3(transform.position.x - 0.07f, transform.position.y, transform.position.z);

                Xingwe_biangliang = UnityEngine.Random.Range(1, 70);

                if (Xingwe_biangliang == 8)
                {

                    Dozuo04_guanlqi = 0;
                }
            }
            if (transform.localScale.x == -1)
            {
                transform.position = new Vector3(transform.position.x + 0.07f, transform.position.y, transform.position.z);
                Xingwe_biangliang = UnityEngine.Random.Range(1, 70);
                if (Xingwe_biangliang == 8)
                {

                    Dozuo04_guanlqi = 0;
                }
            }

            // Near the edges the roll is overwritten with a range that excludes 8, so the monster
            // cannot stop there. Left of -4 it can roll 22 or 53 and turn either way; right of 4
            // only 53 is possible, which turns it back toward negative x.
            if (transform.position.x <= -4)
            {
                Xingwe_biangliang = UnityEngine.Random.Range(19, 70);
            }

            else if (transform.position.x >= 4)
            {
                Xingwe_biangliang = UnityEngine.Random.Range(40, 90);

            }
        }



        // Each case plays its clip every frame; most leave their code only when normalizedTime
        // passes 1 for that same clip.
        switch (Dozuo04_guanlqi)
        {
            case 0://待机

                // Idle and walking both clear any leftover damage object created by Guaiwu04_goji.
                anim.Play("gebulin_daiding");
                if (GameObject.Find("Guaiwu04_shanghai(Clone)"))
                {
                    Destroy(GameObject.Find("Guaiwu04_shanghai(Clone)"));
                }
                break;
            case 1:
                anim.Play("gebulin_yido");
                if (GameObject.Find("Guaiwu04_shanghai(Clone)"))
                {
                    Destroy(GameObject.Find("Guaiwu04_shanghai(Clone)"));
                }
                break;
            case 2:

                anim.Play("gebulin_putogoji");
                if (StateInfo.normalizedTime > 1 && StateInfo.IsName("gebulin_putogoji"))
                {


                    Dozuo04_guanlqi = 0;
                    if (GameObject.Find("Guaiwu04_shanghai(Clone)"))
                    {
                        Destroy(GameObject.Find("Guaiwu04_shanghai(Clone)"));
                    }
                }
                break;

            case 3:

                // Codes 3 and 4 are the two hit reactions that OnTriggerEnter2D picks between at
                // random.
                anim.Play("gebulin_begoji_a");

                // Rolled every frame of the reaction, so coins drop with a 1 in 39 chance per
                // frame (1 in 49 in code 4, 1 in 19 while dying), possibly more than once.
                if (UnityEngine.Random.Range(1, 40) == 7)
                {
                    Instantiate(Resources.Load("Jinbi_shuzi/Jinbi_XZ"));
                }

                if (StateInfo.normalizedTime > 1 && StateInfo.IsName("gebulin_begoji_a"))
                {

                    // Only a finished reaction counts toward the block and code 8 thresholds
                    // checked at the top of Update.
                    Gedang_fanji++;
                    Shodaoshanghai++;
                    Dozuo04_guanlqi = 0;
                }
                break;
            case 4:

                anim.Play("gebulin_begoji_b");

                if (UnityEngine.Random.Range(1, 50) == 7)
                {
                    Instantiate(Resources.Load("Jinbi_shuzi/Jinbi_XZ"));
                }

                if (StateInfo.normalizedTime > 1 && StateInfo.IsName("gebulin_begoji_b"))
                {

                    Gedang_fanji++;
                    Shodaoshanghai++;
                    Dozuo04_guanlqi = 0;
                }
                break;
            case 5:

                anim.Play("gebulin_gedangfanji");

                break;
            case 6:

                anim.Play("gebulin_rengwuqi");
                if (StateInfo.normalizedTime >= 1 && StateInfo.IsName("gebulin_rengwuqi"))
                {

                    Dozuo04_guanlqi = 0;
                }

                break;
            case 7:

                anim.Play("gebulin_siwang");
                gameObject.layer = 11;//死亡的时候排除在路点外
                if (UnityEngine.Random.Range(1, 20) == 7)
                {
                    Instantiate(Resources.Load("Jinbi_shuzi/Jinbi_XZ"));
                }
                // Teardown starts at 90% of the death clip. It increments Guanka_ui.Shuzi_zhi
                // once, because the object destroys itself in the same step.
                if (StateInfo.normalizedTime > 0.9f && StateInfo.IsName("gebulin_siwang"))
                {
                    Destroy(GameObject.Find("Guaiwu_hp_03(Clone)"));
                    Destroy(GameObject.Find("Guaiwu_hp_01"));
                    Destroy(GameObject.Find("Guaiwu_hp_02"));
                    Destroy(GameObject.Find("Guaiwu04_fanwui_01_JS(Clone)"));
                    Destroy(GameObject.Find("Guaiwu04_fanwui_02_JS(Clone)"));
                    Destroy(GameObject.Find("Guaiwu04_fanwui_01_JS"));
                    Destroy(GameObject.Find("Guaiwu04_fanwui_02_JS"));
                    Destroy(GameObject.Find("Guaiwu04_YCJC"));
                    Destroy(GameObject.Find("Guaiwu04_YCJC(Clone)"));
                    Guanka_ui.Shuzi_zhi++;
                    Destroy(this.gameObject);
                }
                break;
            case 8:

                anim.Play("gebulin_hotui");
                // This matches only on a frame where the clip reports exactly its start.
                // Guaiwu04_BZ's Start sees code 8 and places the spawned object in its code 8
                // pose.
                if (StateInfo.normalizedTime == 0 && StateInfo.IsName("gebulin_hotui"))
                {

                    Instantiate(Resources.Load("Guaiwu04_bangzi"));
                }

                if (StateInfo.normalizedTime > 1 && StateInfo.IsName("gebulin_hotui"))
                {

                    // Code 8 chains to 9 and then back to idle; Guaiwu04_BZ destroys its code 8
                    // object once the code returns to 0.
                    Dozuo04_guanlqi = 9;
                }
                break;

            case 9:

                anim.Play("gebulin_nachuwuqi");
                if (StateInfo.normalizedTime > 1 && StateInfo.IsName("gebulin_nachuwuqi"))
                {

                    Dozuo04_guanlqi = 0;
                }

                break;
            case 10:

                // Block code: removes the damage object whether it was spawned as a clone or named
                // plainly. OnTriggerEnter2D ignores player hits while the code is 10, 11 or 12.
                anim.Play("gebulin_gedangfanji_a");
                if (GameObject.Find("Guaiwu04_shanghai(Clone)"))
                {
                    Destroy(GameObject.Find("Guaiwu04_shanghai(Clone)"));
                    break;
                }
                else if (GameObject.Find("Guaiwu04_shanghai"))
                {
                    Destroy(GameObject.Find("Guaiwu04_shanghai"));
                }
                break;
            case 11:

                anim.Play("gebulin_gedangfanji_b");

                // Codes 11 and 12 chain back to idle through the ends of their clips.
                if (StateInfo.normalizedTime > 1 && StateInfo.IsName("gebulin_gedangfanji_b"))
                {

                    Dozuo04_guanlqi = 12;
                }
                break;
            case 12:

                anim.Play("gebulin_gedangfanji_c");

                if (StateInfo.normalizedTime > 1 && StateInfo.IsName("gebulin_gedangfanji_c"))
                {

                    Dozuo04_guanlqi = 0;
                }
                break;

            default:
                break;
        }

        // Falling below -8 snaps the monster back to the ground height -2.55 that the trigger
        // callbacks also use.
        if (transform.position.y <= -8)
        {
            transform.position = new Vector3(transform.position.x, -2.55f, transform.position.z);
        }

    }

    /// <summary>
    /// Runs each physics step while touching any trigger: it pins y to -2.55 and nudges x back by
    /// 0.08 when past ±8.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        gameObject.transform.position = new Vector3(transform.position.x, -2.55f, transform.position.z);
        if (transform.position.y <= -3)
        {
            gameObject.transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);
        }
        if (transform.position.x <= -8)
        {
            transform.position = new Vector3(transform.position.x + 0.08f, transform.position.y, transform.position.z);
        }
        else if (transform.position.x >= 8)
        {
            transform.position = new Vector3(transform.position.x - 0.08f, transform.position.y, transform.position.z);
        }
        // 200 contact steps with Zhujiao_yuzhiti, about 4 seconds at Unity's default 0.02 s
        // physics step, force code 8. The count carries over between separate contacts and does
        // not advance during attack code 2.
        if (collision.gameObject.name == "Zhujiao_yuzhiti" && Dozuo04_guanlqi != 2)
        {
            Chupeng_zhi++;
            if (Chupeng_zhi >= 200)
            {
                Dozuo04_guanlqi = 8;
                Chupeng_zhi = 0;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Entering any trigger applies the same x nudge and y pin as OnTriggerStay2D before
        // checking what was hit.
        if (transform.position.x <= -8)
        {
            transform.position = new Vector3(transform.position.x + 0.08f, transform.position.y, transform.position.z);
        }
        else if (transform.position.x >= 8)
        {
            transform.position = new Vector3(transform.position.x - 0.08f, transform.position.y, transform.position.z);
        }
        transform.position = new Vector3(transform.position.x, -2.55f, transform.position.z);

        if (collider.gameObject.name == "Zhujiao_gojikuan(Clone)")
        {
            // Hits during the block codes 10–12 do no damage. Otherwise health drops by
            // Zhujiao_kz.Shanghai, and unless the code is 8, Range(3, 5) picks reaction 3 or 4.
            if (Dozuo04_guanlqi != 10 && Dozuo04_guanlqi != 11 && Dozuo04_guanlqi != 12)
            {
                guai04_HP -= Zhujiao_kz.Shanghai;
                if (Dozuo04_guanlqi != 8)
                {
                    Dozuo04_guanlqi = UnityEngine.Random.Range(3, 5);
                }
            }
            if (guai04_HP <= 0)
            {
                guai04_HP = 0;
            }
            // Removes the first object found with that name, which is the hitting object when only
            // one exists.
            if (GameObject.Find("Zhujiao_gojikuan(Clone)"))
            {
                Destroy(GameObject.Find("Zhujiao_gojikuan(Clone)"));
            }
        }

        if (collider.gameObject.name == "Zhujiao_yuzhiti")
        {
            // Touching Zhujiao_yuzhiti at |x| ≥ 5 sets scale -1 on the positive side and 1 on the
            // negative side, then forces code 8.
            if (transform.position.x >= 5)
            {
                transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);
                Dozuo04_guanlqi = 8;
            }

            if (transform.position.x <= -5)
            {
                transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
                Dozuo04_guanlqi = 8;
            }
        }

    }

    /// <summary>
    /// Spawns the damage object that codes 0, 1, 2 and 10 and Guaiwu04_delete remove.
    /// </summary>
    void Guaiwu04_goji()
    {
        Instantiate(Resources.Load("Guaiwu04_shanghai"));
    }
    void Guaiwu04_delete()
    {
        if (GameObject.Find("Guaiwu04_shanghai(Clone)"))
        {
            Destroy(GameObject.Find("Guaiwu04_shanghai(Clone)"));
        }
    }
    void Guaiw04_hotiao()
    {
        // Moves 1 unit against the walking direction of the current scale and pushes up with force
        // 210; scale -1 walks toward +x but shifts by -1. Any other scale value does nothing.
        if (transform.localScale.x == -1)
        {
            transform.position = new Vector3(transform.position.x - 1, transform.position.y, transform.position.z);
            m_Rigidbody2D.AddForce
                (new Vector2(0, 210));
        }
        else if (transform.localScale.x == 1)
        {
            m_Rigidbody2D.AddForce
                (new Vector2(0, 210));
            transform.position = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z);
        }
    }

    void Guaiwu04_bangzi()
    {
        Instantiate(Resources.Load("Guaiwu04_bangzi"));
        // The flag is set after Instantiate but is still seen, because the new object's Start runs
        // later, before its first Update.
        BZ_KG = true;
    }
}
