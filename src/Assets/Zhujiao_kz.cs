/*
 * Runs the player character as a state machine keyed on the shared integer dozhuo. Each Update
 * reads the keyboard (in one of two layouts chosen by Ann_UI.Caozho_AB), the hit level in
 * begoji_kg, the rigidbody's vertical velocity and the current animator state, and from these
 * picks a state number. It then plays that state's animation and applies its movement, mana cost
 * or spawned prefab. Static fields such as dozhuo, begoji_kg, speed, Shanghai and the JN_ skill
 * flags are read and written from outside this class as well. Each frame it also picks a target
 * enemy by object name to set the knock-back direction, fades the "Shanho" sprite while hurt,
 * keeps Goji_kuan in front of the facing side, and respawns the character when it leaves the play
 * area.
 */
using UnityEngine;
using UnityEngine.UI;  

/// <summary>
/// Update uses the Animator and Rigidbody2D fetched in Start without null checks, and the death
/// branch needs a BoxCollider2D, so all three must be on the same object.
/// </summary>
public class Zhujiao_kz : MonoBehaviour
{
    /// <summary>
    /// State codes as used below: 1 idle, 2 walking, 3 rising, 4 falling, 5 and 6 the two normal
    /// attacks, 7 idle flourish, 8 and 9 hit, 10 knocked up, 11 recovering, 12 dead, 13 dash, 14
    /// rise skill, 15 sword wave, 16 burst.
    /// </summary>
    public static int dozhuo = 1;//人物的执行项
    /// <summary>
    /// Passed to Rigidbody2D.AddForce as an upward force, so the actual jump height also depends on
    /// the body's mass and gravity scale.
    /// </summary>
    public static float m_JumpSpeed = 320f;//跳跃的高度
    public GameObject Goji_kuan;
    /// <summary>
    /// Multiplied by 60 * Time.deltaTime when moving, so 0.07 gives 0.07 * 60 = 4.2 units per
    /// second and 0.03 gives 1.8 units per second, whatever the frame rate.
    /// </summary>
    public static float speed;//移动速度（每秒60帧时每帧的距离）
    /// <summary>
    /// Hit level: 1 and 2 force hit states 8 and 9, and 3 forces knock-up 10 and is then set to -1.
    /// Any value above 0 blocks walking, jumping, attacking and the airborne state checks;
    /// Bejizo_dohuajieshu puts it back to 0.
    /// </summary>
    public static int begoji_kg = 0;//受攻击开关
    /// <summary>
    /// Overwritten from Shanghai_ys at the start of every Update, so a value written here from
    /// elsewhere lasts at most until the next frame.
    /// </summary>
    public static float Shanghai = 10;//攻击力

    /// <summary>
    /// The attack value that persists; the keypad keys set it to 8 or raise it by 10.
    /// </summary>
    public float Shanghai_ys = 10;//攻击力

    Animator anim;

    /// <summary>
    /// Counts idle frames. It is only reset when it reaches 400 and the flourish starts, so idle
    /// time adds up across separate idle periods.
    /// </summary>
    int daiding_a = 0;//待定计时

    Rigidbody2D m_Rigidbody2D;

    /// <summary>
    /// Name of the enemy object whose horizontal scale sets the knock-back direction. It is chosen
    /// again each frame from the enemies present.
    /// </summary>
    private string Kozhixunzhao;

    /// <summary>
    /// Set true by any collision, not only ground contact, and false by a key jump, so a touch
    /// against anything allows the next jump.
    /// </summary>
    bool grounded = true;
    /// <summary>
    /// Burst countdown in frames: each burst adds 600 (10 seconds at 60 fps), and every frame that
    /// is not paused removes one.
    /// </summary>
    public static int baoqi_zhi = 0;
    /// <summary>
    /// Unlock flags for the four skills; this class only reads them when deciding whether a skill
    /// key may start its state.
    /// </summary>
    public static bool JN_H = false;
    public static bool JN_U = false;
    public static bool JN_I = false;
    public static bool JN_O = false;
    /// <summary>
    /// Chooses the next normal attack: 1 starts state 5 and 2 starts state 6. Bejizo_dohuajieshu
    /// rerolls it with Random.Range(1, 3), which returns only 1 or 2.
    /// </summary>
    int goji_ab = 1;
    /// <summary>
    /// Attack latch: starting an attack clears it so that holding the key cannot restart the attack
    /// each frame. A collision, the attack clip finishing or Bejizo_dohuajieshu sets it again.
    /// </summary>
    bool goji_kaiguan = true;
    /// <summary>
    /// The camera found by name in Start. Whenever the character is not in a hurt or death state,
    /// its x and y are set back to 0.
    /// </summary>
    GameObject ZJ_sxj;
    /// <summary>
    /// Counts releases of LeftArrow in the first layout. The keypad block opens only while the
    /// count is exactly 7, so an eighth release closes it again.
    /// </summary>
    int JSZ = 0;
    /// <summary>
    /// Jump request from outside this class. It is consumed only in the first layout and only on a
    /// frame when vertical velocity is exactly 0.
    /// </summary>
    public static bool Tiaoyue_kg = false;
    /// <summary>
    /// Alpha written to the "Shanho" sprite: it rises while hurt until it reaches about 1.5 and
    /// falls by 0.1 per frame otherwise.
    /// </summary>
    private float Toming_a = 0;
    /// <summary>
    /// Publishes the rigidbody's vertical velocity each frame for other scripts to read.
    /// </summary>
    public static float Zholi_Y;
    /// <summary>
    /// Set on the first frame of a sword-wave or burst cast and cleared when the prefab spawns, so
    /// each cast spawns at most one.
    /// </summary>
    bool JN_shilihua_kg = false;//本次施放的技能物还未生成


    // Start is called before the first frame update  
    void Start()
    {
        // Random.Range with int arguments excludes the upper bound, so suiji is only 0 or 1 and
        // one of the two spawn points is always taken.
        int suiji = Random.Range(0, 2);//0是左，1是右。
        if (suiji == 0)
        {
            transform.position = new Vector3(4, 0.67f, 0);//生成初始位置
        }
        else if (suiji == 1)
        {
            transform.position = new Vector3(-4, 0.67f, 0);//生成初始位置
        }

        // Update calls anim and m_Rigidbody2D without null checks, so these components must be
        // present before the first Update.
        anim = GetComponent<Animator>();//获取人物动画控制器

        m_Rigidbody2D = GetComponent<Rigidbody2D>();

        // Looked up by object name, so the camera object must be named exactly "Main Camera" or
        // later position writes throw.
        ZJ_sxj = GameObject.Find("Main Camera");

    }

    /// <summary>
    /// Any contact counts as landing and returns to idle. Knock-up (10) and recovery (11) are kept
    /// so that sequence can finish.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        grounded = true;
        if (dozhuo != 11 && dozhuo != 10)
        {
            dozhuo = 1;
        }
        goji_kaiguan = true;
    }

    void Update()
    {
        // Read before anything moves the body this frame, so other scripts see the velocity the
        // physics step produced.
        Zholi_Y = m_Rigidbody2D.velocity.y;
        Shanghai = Shanghai_ys;
        // The animator state is read once, before anim.Play runs later in this Update. The state
        // switch therefore sees the clip from the previous frame, and the first-frame mana checks
        // rely on this.
        AnimatorStateInfo animinfo = anim.GetCurrentAnimatorStateInfo(0);
        // Each release costs 3 HP and 3 MP and advances JSZ; reaching 7 releases costs 21 of each.
        if (Input.GetKeyUp(KeyCode.LeftArrow) && Ann_UI.Caozho_AB == false)//方向键操作时左键是移动键，不计数也不扣血
        {
            Zhujiao_hopeng.zhujiao_HP -= 3f;
            Zhujiao_lantiao.zhujiao_MP -= 3;

            JSZ += 1;
            print(JSZ);
        }

        if (JSZ == 7)
        {
            // Levels 1 to 4 need the JSZ count; level 0 opens the same keys without it in the
            // switch below.
            if (Guanka_ui.Shuzi_zhi == 3 || Guanka_ui.Shuzi_zhi == 2 || Guanka_ui.Shuzi_zhi == 4 || Guanka_ui.Shuzi_zhi == 1)
            {
                if (Input.GetKeyDown(KeyCode.Keypad0))
                {
                    // Resets attack to 8 and both HP and MP, current and maximum, to 100, then
                    // logs the stats.
                    Shanghai_ys = 8;
                    Zhujiao_hopeng.zhujiao_HP = 100;//回满血
                    Zhujiao_hopeng.Zhujiao_zuida_HP = 100;//回满血
                    Zhujiao_lantiao.zhujiao_MP = 100;
                    Zhujiao_lantiao.Zhujiao_zuida_MP = 100;
                    Debug.Log("<color=#FF4040>" + "生命值/最大生命值:" + "</color>" + Zhujiao_hopeng.zhujiao_HP + "/" + Zhujiao_hopeng.Zhujiao_zuida_HP + "     " + "<color=#2828FF>" + "魔法值/最大魔法值:" + "</color>" + Zhujiao_lantiao.zhujiao_MP + "/" + Zhujiao_lantiao.Zhujiao_zuida_MP + "\n" + "攻击力:" + Shanghai_ys + "     " + "移动速度:" + speed + "     " + "跳跃_向上力:" + m_JumpSpeed);
                }
                if (Input.GetKeyDown(KeyCode.Keypad2))
                {
                    Debug.Log("<color=#FF4040>" + "#生命值/最大生命值:" + "</color>" + Zhujiao_hopeng.zhujiao_HP + "/" + Zhujiao_hopeng.Zhujiao_zuida_HP + "     " + "<color=#2828FF>" + "#魔法值/最大魔法值:" + "</color>" + Zhujiao_lantiao.zhujiao_MP + "/" + Zhujiao_lantiao.Zhujiao_zuida_MP + "\n" + "#攻击力:" + Shanghai_ys + "     " + "#移动速度:" + speed + "     " + "#跳跃_向上力:" + m_JumpSpeed);
                }
                if (Input.GetKeyDown(KeyCode.Keypad1))
                {
                    Zhujiao_hopeng.zhujiao_HP = Zhujiao_hopeng.zhujiao_HP + 10;
                    Debug.Log("生命值:" + Zhujiao_hopeng.zhujiao_HP);
                }
                if (Input.GetKeyDown(KeyCode.Keypad4))
                {
                    Zhujiao_lantiao.zhujiao_MP = Zhujiao_lantiao.zhujiao_MP + 10;
                    Debug.Log("魔法值:" + Zhujiao_lantiao.zhujiao_MP);
                }
                if (Input.GetKeyDown(KeyCode.Keypad5))
                {
                    Shanghai_ys = Shanghai_ys + 10;
                    Debug.Log("攻击力:" + Shanghai_ys);
                }
            }
        }

        // The dozhuo != 12 test makes this run once on death: it enters state 12, clamps negative
        // HP to 0 and switches the collider from trigger to solid.
        if (Zhujiao_hopeng.zhujiao_HP <= 0 && dozhuo != 12)
        {
            dozhuo = 12;
            GetComponent<BoxCollider2D>().isTrigger = false;//碰撞组件取消，防止血量未刷新时，造成鞭尸效果，角色血量可能减少为负
            Zhujiao_hopeng.zhujiao_HP = 0;
            Kozhixunzhao = "Guai_01";
        }

        // Speed comes from the state only while no burst effect clone exists. During a burst, and
        // in states outside 1 to 6, speed keeps its last value.
        if (!GameObject.Find("baoqi_texiao_chixu(Clone)"))
        {
            switch (dozhuo)
            {
                case 1:
                    speed = 0.07f;
                    break;
                case 2:
                    speed = 0.07f;
                    break;
                case 3:
                    speed = 0.07f;
                    break;
                case 4:
                    speed = 0.07f;
                    break;
                case 5:
                    speed = 0.03f;
                    break;
                case 6:
                    speed = 0.03f;
                    break;
            }
        }

        // Target choice: the first plain name found among Guai_01 to Guai_04 is taken, then any
        // clone name overrides it. If both Guai_02 and Guai_03(Clone) exist, the result is
        // Guai_03(Clone); if none exist, the previous name stays.
        if (GameObject.Find("Guai_01"))
        {
            Kozhixunzhao = "Guai_01";
        }
        else if (GameObject.Find("Guai_02"))
        {
            Kozhixunzhao = "Guai_02";
        }
        else if (GameObject.Find("Guai_03"))
        {
            Kozhixunzhao = "Guai_03";
        }
        else if (GameObject.Find("Guai_04"))
        {
            Kozhixunzhao = "Guai_04";
        }

        if (GameObject.Find("Guai_01(Clone)"))
        {
            Kozhixunzhao = "Guai_01(Clone)";
        }
        else if (GameObject.Find("Guai_02(Clone)"))
        {
            Kozhixunzhao = "Guai_02(Clone)";
        }
        else if (GameObject.Find("Guai_03(Clone)"))
        {
            Kozhixunzhao = "Guai_03(Clone)";
        }
        else if (GameObject.Find("Guai_04(Clone)"))
        {
            Kozhixunzhao = "Guai_04(Clone)";
        }

        // Per-level knock-back while the knock-up clip plays: each frame moves 0.2 units (not
        // scaled by deltaTime) and sets the facing from the target's scale. Level 1 uses the
        // mirrored direction of levels 0, 2, 3 and 4.
        switch (Guanka_ui.Shuzi_zhi)
        {
            case 0:
                // The knock-back needs the knock-up clip to be playing, the game not paused
                // (QP_TC.Zanting false) and the target still present in the scene.
                if (animinfo.normalizedTime > 0 && animinfo.IsName("zhujiao_jife_03") && !QP_TC.Zanting && GameObject.Find(Kozhixunzhao))
                {
                    // Target scale -1 moves the character 0.2 toward negative x and gives it scale
                    // -1; target scale 1 does the opposite.
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == -1)
                    {
                        transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(-1, 1, 1);
                    }
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == 1)
                    {
                        transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                }
                
                // Always true inside case 0, so on level 0 the keypad keys work without the JSZ
                // count.
                if (Guanka_ui.Shuzi_zhi == 0)
                {
                    if (Input.GetKeyDown(KeyCode.Keypad0))
                    {
                        Shanghai_ys = 8;
                        Zhujiao_hopeng.zhujiao_HP = 100;//回满血
                        Zhujiao_hopeng.Zhujiao_zuida_HP = 100;//回满血
                        Zhujiao_lantiao.zhujiao_MP = 100;
                        Zhujiao_lantiao.Zhujiao_zuida_MP = 100;
                        Debug.Log("<color=#FF4040>" + "生命值/最大生命值:" + "</color>" + Zhujiao_hopeng.zhujiao_HP + "/" + Zhujiao_hopeng.Zhujiao_zuida_HP + "     " + "<color=#2828FF>" + "魔法值/最大魔法值:" + "</color>" + Zhujiao_lantiao.zhujiao_MP + "/" + Zhujiao_lantiao.Zhujiao_zuida_MP + "\n" + "攻击力:" + Shanghai_ys + "     " + "移动速度:" + speed + "     " + "跳跃_向上力:" + m_JumpSpeed);
                    }
                    if (Input.GetKeyDown(KeyCode.Keypad2))
                    {
                        Debug.Log("<color=#FF4040>" + "#生命值/最大生命值:" + "</color>" + Zhujiao_hopeng.zhujiao_HP + "/" + Zhujiao_hopeng.Zhujiao_zuida_HP + "     " + "<color=#2828FF>" + "#魔法值/最大魔法值:" + "</color>" + Zhujiao_lantiao.zhujiao_MP + "/" + Zhujiao_lantiao.Zhujiao_zuida_MP + "\n" + "#攻击力:" + Shanghai_ys + "     " + "#移动速度:" + speed + "     " + "#跳跃_向上力:" + m_JumpSpeed);
                    }
                    if (Input.GetKeyDown(KeyCode.Keypad1))
                    {
                        Zhujiao_hopeng.zhujiao_HP = Zhujiao_hopeng.zhujiao_HP + 10;
                        Debug.Log("生命值:" + Zhujiao_hopeng.zhujiao_HP);
                    }
                    if (Input.GetKeyDown(KeyCode.Keypad4))
                    {
                        Zhujiao_lantiao.zhujiao_MP = Zhujiao_lantiao.zhujiao_MP + 10;
                        Debug.Log("魔法值:" + Zhujiao_lantiao.zhujiao_MP);
                    }
                    if (Input.GetKeyDown(KeyCode.Keypad5))
                    {
                        Shanghai_ys = Shanghai_ys + 10;
                        Debug.Log("攻击力:" + Shanghai_ys);
                    }
                }
                break;


            case 1:
                if (Kozhixunzhao == "Guai_01")
                {
                    Kozhixunzhao = "Guai_01";
                }
                else if (Kozhixunzhao == "Guai_01(Clone)")
                {
                    Kozhixunzhao = "Guai_01(Clone)";
                }

                // Same conditions as level 0, but a target scale of -1 pushes toward positive x
                // with scale 1, and a scale of 1 pushes toward negative x with scale -1.
                if (animinfo.normalizedTime > 0 && animinfo.IsName("zhujiao_jife_03") && !QP_TC.Zanting && GameObject.Find(Kozhixunzhao))
                {
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == -1)
                    {
                        transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == 1)
                    {
                        transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(-1, 1, 1);
                    }
                }
                

                break;
            case 2:
                if (Kozhixunzhao == "Guai_02")
                {
                    Kozhixunzhao = "Guai_02";
                }
                else if (Kozhixunzhao == "Guai_02(Clone)")
                {
                    Kozhixunzhao = "Guai_02(Clone)";
                }

                if (animinfo.normalizedTime > 0 && animinfo.IsName("zhujiao_jife_03") && !QP_TC.Zanting && GameObject.Find(Kozhixunzhao))
                {
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == -1)
                    {
                        transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(-1, 1, 1);
                    }
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == 1)
                    {
                        transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                }
                break;
            case 3:
                if (Kozhixunzhao == "Guai_03")
                {
                    Kozhixunzhao = "Guai_03";
                }
                else if (Kozhixunzhao == "Guai_03(Clone)")
                {
                    Kozhixunzhao = "Guai_03(Clone)";
                }

                if (animinfo.normalizedTime > 0 && animinfo.IsName("zhujiao_jife_03") && !QP_TC.Zanting && GameObject.Find(Kozhixunzhao))
                {
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == -1)
                    {
                        transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(-1, 1, 1);
                    }
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == 1)
                    {
                        transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                }
                break;
            case 4:
                if (Kozhixunzhao == "Guai_04")
                {
                    Kozhixunzhao = "Guai_04";
                }
                else if (Kozhixunzhao == "Guai_04(Clone)")
                {
                    Kozhixunzhao = "Guai_04(Clone)";
                }

                if (animinfo.normalizedTime > 0 && animinfo.IsName("zhujiao_jife_03") && !QP_TC.Zanting && GameObject.Find(Kozhixunzhao))
                {
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == -1)
                    {
                        transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(-1, 1, 1);
                    }
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == 1)
                    {
                        transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                }
                break;
        }


        // Once 90% of the knock-up clip has played, a living character moves to recovery (11) and
        // one with no HP moves to death (12).
        if (animinfo.normalizedTime > 0.9f && animinfo.IsName("zhujiao_jife_03"))
        {
            if (Zhujiao_hopeng.zhujiao_HP >= 1 && dozhuo != 12)
            {
                dozhuo = 11;
            }
            if (Zhujiao_hopeng.zhujiao_HP <= 0)//死亡动画
            {
                dozhuo = 12;
            }
        }
        // At 90% of the recovery clip control returns to idle, which ends the knock-up sequence.
        if (animinfo.normalizedTime > 0.9f && animinfo.IsName("zhujiao_jife_04"))
        {
            dozhuo = 1;//返回正常动画。
        }

        // Chooses rising (3) or falling (4) from the sign of vertical velocity. The dash, attacks
        // and sword wave are excluded so their clips keep playing in the air, and a positive
        // begoji_kg keeps the hit states. The value -1 left after a knock-up passes the begoji_kg
        // <= 0 test.
        if (dozhuo != 14)//升腾期间无法二段跳。
        {
            if (m_Rigidbody2D.velocity.y > 0 && begoji_kg <= 0 && dozhuo != 13 && dozhuo != 5 && dozhuo != 6 && dozhuo != 15)
            {
                dozhuo = 3;
            }
            if (m_Rigidbody2D.velocity.y < 0 && begoji_kg <= 0 && dozhuo != 13 && dozhuo != 5 && dozhuo != 6 && dozhuo != 15)
            {
                dozhuo = 4;
            }
        }

        // A time scale of 0 is treated as paused: skill and normal input and the burst countdown
        // are all skipped.
        if (Time.timeScale != 0)
        {
            if (Ann_UI.Caozho_AB == false)
            {
                // Skills start from held keys. Mana is only checked here and is charged on the
                // state's first frame, and each test excludes the skill states, so if several keys
                // are held the first in this order wins. The burst is also refused while rising or
                // falling.
                if (Input.GetKey(KeyCode.U) && Zhujiao_lantiao.zhujiao_MP >= 8 && dozhuo != 13 && dozhuo != 14 && dozhuo != 15 && dozhuo != 16 && dozhuo != 8 && dozhuo != 9 && JN_U == true)
                {
                    dozhuo = 13;//突击
                }
                if (Input.GetKey(KeyCode.I) && Zhujiao_lantiao.zhujiao_MP >= 7 && dozhuo != 14 && dozhuo != 13 && dozhuo != 15 && dozhuo != 16 && dozhuo != 8 && dozhuo != 9 && JN_I == true)
                {
                    dozhuo = 14;//升腾
                }
                if (Input.GetKey(KeyCode.H) && Zhujiao_lantiao.zhujiao_MP >= 10 && dozhuo != 14 && dozhuo != 13 && dozhuo != 15 && dozhuo != 16 && dozhuo != 8 && dozhuo != 9 && JN_H == true)
                {
                    dozhuo = 15;//剑气
                }
                if (Input.GetKey(KeyCode.O) && Zhujiao_lantiao.zhujiao_MP >= 15 && dozhuo != 3 && dozhuo != 4 && dozhuo != 14 && dozhuo != 13 && dozhuo != 15 && dozhuo != 16 && dozhuo != 8 && dozhuo != 9 && JN_O == true)
                {
                    dozhuo = 16;//爆气
                }
            }
            else if (Ann_UI.Caozho_AB == true)
            {
                // The second layout uses A, S, D and F for the same four skills, with the same
                // mana thresholds and exclusions.
                if (Input.GetKey(KeyCode.A) && Zhujiao_lantiao.zhujiao_MP >= 8 && dozhuo != 13 && dozhuo != 14 && dozhuo != 15 && dozhuo != 16 && dozhuo != 8 && dozhuo != 9 && JN_U == true)
                {
                    dozhuo = 13;//突击
                }
                if (Input.GetKey(KeyCode.S) && Zhujiao_lantiao.zhujiao_MP >= 7 && dozhuo != 14 && dozhuo != 13 && dozhuo != 15 && dozhuo != 16 && dozhuo != 8 && dozhuo != 9 && JN_I == true)
                {
                    dozhuo = 14;//升腾
                }
                if (Input.GetKey(KeyCode.D) && Zhujiao_lantiao.zhujiao_MP >= 10 && dozhuo != 14 && dozhuo != 13 && dozhuo != 15 && dozhuo != 16 && dozhuo != 8 && dozhuo != 9 && JN_H == true)
                {
                    dozhuo = 15;//剑气
                }
                if (Input.GetKey(KeyCode.F) && Zhujiao_lantiao.zhujiao_MP >= 15 && dozhuo != 3 && dozhuo != 4 && dozhuo != 14 && dozhuo != 13 && dozhuo != 15 && dozhuo != 16 && dozhuo != 8 && dozhuo != 9 && JN_O == true)
                {
                    dozhuo = 16;//爆气
                }
            }

            // Counts down one per unpaused frame. At 60 fps a single burst's 600 frames last 10
            // seconds.
            if (baoqi_zhi > 0)//爆气倒计时
            {
                baoqi_zhi--;
            }
            // Normal controls are blocked during knock-up, recovery, any skill and at zero HP. The
            // hit states 8 and 9 are not excluded here, but each action below also requires
            // begoji_kg <= 0.
            if (dozhuo != 10 && dozhuo != 11 && dozhuo != 16 && Zhujiao_hopeng.zhujiao_HP > 0 && dozhuo != 13 && dozhuo != 14 && dozhuo != 15)
            {
                if (Ann_UI.Caozho_AB == false)
                {
                    // goji_ab picks which attack state starts. The else-if and the cleared latch
                    // make one key press start exactly one attack.
                    if (Input.GetKey(KeyCode.J) && goji_kaiguan == true && goji_ab == 1 && begoji_kg <= 0)
                    {
                        dozhuo = 5;
                        goji_kaiguan = false;
                    }
                    else if (Input.GetKey(KeyCode.J) && goji_kaiguan == true && goji_ab == 2 && begoji_kg <= 0)
                    {
                        dozhuo = 6;
                        goji_kaiguan = false;
                    }

                    // The jump needs grounded, which only a collision sets again, so there is no
                    // second jump in mid-air.
                    if (Input.GetKey(KeyCode.K) && grounded && begoji_kg <= 0 && grounded == true)
                    {
                        m_Rigidbody2D.AddForce(new Vector2(0, m_JumpSpeed));
                        grounded = false;
                    }

                    // An external jump request waits for a frame with zero vertical velocity,
                    // which usually means standing or the peak of a jump.
                    if (Tiaoyue_kg == true && m_Rigidbody2D.velocity.y == 0)
                    {
                        m_Rigidbody2D.AddForce(new Vector2(0, m_JumpSpeed));
                        Tiaoyue_kg = false;
                    }


                    // Movement is frame-rate independent: with speed 0.07 at 30 fps, one frame
                    // moves 0.07 * 60 / 30 = 0.14 units. Moving toward negative x gives scale 1,
                    // which the code treats as facing left.
                    if (Input.GetKey(KeyCode.A) && begoji_kg <= 0)
                    {
                        transform.position = new Vector3(transform.position.x - speed * 60 * Time.deltaTime, transform.position.y, transform.position.z);
                        // Walking shows the walk clip only from grounded, non-attacking states, so
                        // walking while airborne or attacking keeps the current clip.
                        if (dozhuo != 3 && dozhuo != 4 && dozhuo != 5 && dozhuo != 6)
                        {
                            dozhuo = 2;
                        }
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                    else if (Input.GetKey(KeyCode.D) && begoji_kg <= 0)
                    {
                        transform.position = new Vector3(transform.position.x + speed * 60 * Time.deltaTime, transform.position.y, transform.position.z);
                        if (dozhuo != 3 && dozhuo != 4 && dozhuo != 5 && dozhuo != 6)
                        {
                            dozhuo = 2;
                        }
                        transform.localScale = new Vector3(-1, 1, 1);
                    }


                    // Releasing a direction key returns to idle, except when airborne or
                    // attacking.
                    if (Input.GetKeyUp(KeyCode.A) && begoji_kg <= 0)
                    {
                        if (dozhuo != 3 && dozhuo != 4 && dozhuo != 5 && dozhuo != 6)
                        {
                            dozhuo = 1;
                        }
                    }
                    else if (Input.GetKeyUp(KeyCode.D) && begoji_kg <= 0)
                    {
                        if (dozhuo != 3 && dozhuo != 4 && dozhuo != 5 && dozhuo != 6)
                        {
                            dozhuo = 1;
                        }
                    }
                }
                else if (Ann_UI.Caozho_AB == true)
                {
                    // The second layout maps attack to Z, jump to X and walking to the arrow keys.
                    // It does not handle the external Tiaoyue_kg jump request.
                    if (Input.GetKey(KeyCode.Z) && goji_kaiguan == true && goji_ab == 1 && begoji_kg <= 0)
                    {
                        dozhuo = 5;
                        goji_kaiguan = false;
                    }
                    else if (Input.GetKey(KeyCode.Z) && goji_kaiguan == true && goji_ab == 2 && begoji_kg <= 0)
                    {
                        dozhuo = 6;
                        goji_kaiguan = false;
                    }

                    if (Input.GetKey(KeyCode.X) && grounded && begoji_kg <= 0 && grounded == true)
                    {
                        m_Rigidbody2D.AddForce(new Vector2(0, m_JumpSpeed));
                        grounded = false;
                    }

                    if (Input.GetKey(KeyCode.LeftArrow) && begoji_kg <= 0)
                    {
                        transform.position = new Vector3(transform.position.x - speed * 60 * Time.deltaTime, transform.position.y, transform.position.z);
                        if (dozhuo != 3 && dozhuo != 4 && dozhuo != 5 && dozhuo != 6)
                        {
                            dozhuo = 2;
                        }
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                    else if (Input.GetKey(KeyCode.RightArrow) && begoji_kg <= 0)
                    {
                        transform.position = new Vector3(transform.position.x + speed * 60 * Time.deltaTime, transform.position.y, transform.position.z);
                        if (dozhuo != 3 && dozhuo != 4 && dozhuo != 5 && dozhuo != 6)
                        {
                            dozhuo = 2;
                        }
                        transform.localScale = new Vector3(-1, 1, 1);
                    }


                    if (Input.GetKeyUp(KeyCode.LeftArrow) && begoji_kg <= 0)
                    {
                        if (dozhuo != 3 && dozhuo != 4 && dozhuo != 5 && dozhuo != 6)
                        {
                            dozhuo = 1;
                        }
                    }
                    else if (Input.GetKeyUp(KeyCode.RightArrow) && begoji_kg <= 0)
                    {
                        if (dozhuo != 3 && dozhuo != 4 && dozhuo != 5 && dozhuo != 6)
                        {
                            dozhuo = 1;
                        }
                    }
                }
            }
        }

        // Plays the clip for the current state and handles clip-end transitions. Completion tests
        // use normalizedTime > 1, meaning one full pass of the clip.
        switch (dozhuo)
        {
            case 1:
                anim.Play("zhujiao_daiding");//进入待机动画。
                // Idle frames accumulate; after 400, and only when not hit, the flourish state 7
                // plays once and then returns to idle.
                daiding_a++;
                if (daiding_a >= 400 && begoji_kg <= 0)
                {
                    dozhuo = 7;
                    daiding_a = 0;
                }
                // Entering idle removes any leftover attack-box clone created by Goji_shilihua.
                if (GameObject.Find("Zhujiao_gojikuan(Clone)"))
                {
                    Destroy(GameObject.Find("Zhujiao_gojikuan(Clone)"));
                }
                break;
            case 2:
                anim.Play("zhujiao_yido");//移动动画。
                break;
            case 3:
                anim.Play("qitiao_xialuo_01");//跳跃动画。
                break;
            case 4:
                anim.Play("qitiao_xialuo_02");//跳跃下落动画。
                break;
            case 5:
                anim.Play("zhujiao_putogoji_01");//普通攻击_01
                // The attack returns to idle after one full clip unless the character is airborne,
                // and either way the attack latch is released.
                if (animinfo.normalizedTime > 1 && animinfo.IsName("zhujiao_putogoji_01"))
                {
                    if (dozhuo != 3 && dozhuo != 4)
                    {
                        dozhuo = 1;
                    }
                    goji_kaiguan = true;
                }
                break;
            case 6:
                anim.Play("zhujiao_putogoji_02");//普通攻击_02
                if (animinfo.normalizedTime > 1 && animinfo.IsName("zhujiao_putogoji_02"))
                {
                    if (dozhuo != 3 && dozhuo != 4)
                    {
                        dozhuo = 1;
                    }
                    goji_kaiguan = true;
                }
                break;
            case 7:
                anim.Play("zhujiao_daiding_a");//待定动画
                if (animinfo.normalizedTime > 1 && animinfo.IsName("zhujiao_daiding_a"))
                {
                    dozhuo = 1;
                }
                break;
            case 8:
                anim.Play("zhujiao_jizo_01");//击中_01
                // While hit, the character is pushed 0.01 units per frame away from the target's
                // facing: a target scale of -1 pushes it toward positive x.
                if (GameObject.Find(Kozhixunzhao) && GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == -1 && !QP_TC.Zanting)//正常情况下，敌人在左边是-1
                {
                    transform.position = new Vector3(transform.position.x + 0.01f, transform.position.y, transform.position.z);
                }
                if (GameObject.Find(Kozhixunzhao) && GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == 1 && !QP_TC.Zanting)
                {
                    transform.position = new Vector3(transform.position.x - 0.01f, transform.position.y, transform.position.z);
                }
                break;
            case 9:
                anim.Play("zhujiao_jizo_02");//击中_02    
                if (GameObject.Find(Kozhixunzhao) && !QP_TC.Zanting)
                {
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == -1)
                    {
                        transform.position = new Vector3(transform.position.x + 0.01f, transform.position.y, transform.position.z);
                    }
                    if (GameObject.Find(Kozhixunzhao).GetComponent<Transform>().localScale.x == 1)
                    {
                        transform.position = new Vector3(transform.position.x - 0.01f, transform.position.y, transform.position.z);
                    }
                }
                break;
            case 10:
                anim.Play("zhujiao_jife_03");//击飞_01
                break;
            case 11:
                anim.Play("zhujiao_jife_04");//击飞_02  //切换为回复动画
                break;
            case 12:
                anim.Play("zhujiao_siwang");//死亡动画
                break;
            case 13:
                anim.Play("zhujiao_tuji");//突击动画

                // Because animinfo still reports the previous clip on the frame the dash starts,
                // this is true only on that first frame, so 8 MP is taken once; for example 20 MP
                // becomes 12.
                if (!animinfo.IsName("zhujiao_tuji"))//施放的第一帧，动画还未切换
                {
                    Zhujiao_lantiao.zhujiao_MP = Zhujiao_lantiao.zhujiao_MP - 8;
                }

                // Between 30% and 70% of the clip, the dash moves 0.4 units per frame (not scaled
                // by deltaTime) in the facing direction; scale -1 moves toward positive x.
                if (animinfo.normalizedTime > 0.3f && animinfo.IsName("zhujiao_tuji"))
                {
                    if (transform.localScale.x == -1 && animinfo.normalizedTime < 0.7f)
                    {
                        transform.position = new Vector3(transform.position.x + 0.4f, transform.position.y, transform.position.z);
                    }
                    if (transform.localScale.x == 1 && animinfo.normalizedTime < 0.7f)
                    {
                        transform.position = new Vector3(transform.position.x - 0.4f, transform.position.y, transform.position.z);
                    }
                }
                if (animinfo.normalizedTime > 1 && animinfo.IsName("zhujiao_tuji"))
                {
                    dozhuo = 1;//返回正常动画。
                }
                break;
            case 14:
                anim.Play("zhujiao_shengji");//升腾动画

                // Same first-frame test as the dash: 7 MP is charged once per cast.
                if (!animinfo.IsName("zhujiao_shengji"))//施放的第一帧，动画还未切换
                {
                    Zhujiao_lantiao.zhujiao_MP = Zhujiao_lantiao.zhujiao_MP - 7;
                }

                // Between 13% and 45% of the clip, the character is lifted 0.2 units per frame.
                // Rising is excluded from the airborne check above, so the velocity test does not
                // interrupt it.
                if (animinfo.normalizedTime > 0.13f && animinfo.IsName("zhujiao_shengji") && animinfo.normalizedTime < 0.45f && animinfo.IsName("zhujiao_shengji") && Time.frameCount % 1 == 0)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z);
                }

                if (animinfo.normalizedTime > 1 && animinfo.IsName("zhujiao_shengji"))
                {
                    // Ends in the falling state rather than idle; the next collision returns it to
                    // idle.
                    dozhuo = 4;//返回正常动画。//则模拟下落速度缓慢的感觉。
                }
                break;
            case 15:
                anim.Play("zhujiao_jianqi");//剑气动画
                // The first frame charges 10 MP and arms the one-shot flag for this cast's
                // projectile.
                if (!animinfo.IsName("zhujiao_jianqi"))//施放的第一帧，动画还未切换
                {
                    Zhujiao_lantiao.zhujiao_MP = Zhujiao_lantiao.zhujiao_MP - 10;
                    JN_shilihua_kg = true;
                }

                // At 70% of the clip, the projectile prefab is spawned once from Resources and the
                // flag is cleared.
                if (JN_shilihua_kg && animinfo.normalizedTime > 0.7f && animinfo.IsName("zhujiao_jianqi"))//生成剑气技能射击物，每次施放一个。
                {
                    JN_shilihua_kg = false;
                    Object.Instantiate(Resources.Load("Zhujiao_texiao/jianqi_toshewu"));
                }

                if (animinfo.normalizedTime > 1 && animinfo.IsName("zhujiao_jianqi"))
                {
                    dozhuo = 1;//返回正常动画。
                }
                break;
            case 16:
                anim.Play("zhujiao_baoqi");//爆气动画

                // The first frame charges 15 MP and arms the flag.
                if (!animinfo.IsName("zhujiao_baoqi"))//施放的第一帧，动画还未切换
                {
                    Zhujiao_lantiao.zhujiao_MP = Zhujiao_lantiao.zhujiao_MP - 15;
                    JN_shilihua_kg = true;
                }

                // The burst prefab is spawned only if no burst object, named plainly or as a
                // clone, already exists, so a second cast during an active burst spends mana
                // without adding time.
                if (JN_shilihua_kg && !GameObject.Find("baoqi_texiao_chixu") && !GameObject.Find("baoqi_texiao_chixu(Clone)") && animinfo.normalizedTime > 0.7f && animinfo.IsName("zhujiao_baoqi"))//生成爆气技能物。
                {
                    JN_shilihua_kg = false;
                    baoqi_zhi += 600;
                    Object.Instantiate(Resources.Load("Zhujiao_texiao/baoqi_texiao_chixu"));
                }

                if (animinfo.normalizedTime > 1 && animinfo.IsName("zhujiao_baoqi"))
                {
                    dozhuo = 1;//返回正常动画。
                }
                break;
        }

        // The hurt and death states fade the "Shanho" sprite in while their clips play, unless the
        // game is paused.
        if (dozhuo == 8 || dozhuo == 9 || dozhuo == 10 || dozhuo == 12)
        {
            if (!QP_TC.Zanting)
            {
                // Each frame of the first hit clip adds 0.07 to alpha until it reaches 1.5; from 0
                // that takes 22 frames, since 0.07 * 22 = 1.54. The other clips step by 0.08 or
                // 0.09.
                if (Toming_a < 1.5 && animinfo.normalizedTime < 1 && animinfo.IsName("zhujiao_jizo_01"))//透明闪烁
                {
                    Toming_a += 0.07f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.3f && animinfo.IsName("zhujiao_jizo_01"))
                {
                    Toming_a = 0.2f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.6f && animinfo.IsName("zhujiao_jizo_01"))
                {
                    Toming_a = 0.4f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.8f && animinfo.IsName("zhujiao_jizo_01"))
                {
                    Toming_a = 0.3f;
                }


                if (Toming_a < 1.5 && animinfo.normalizedTime < 1 && animinfo.IsName("zhujiao_jizo_02"))//透明闪烁
                {
                    Toming_a += 0.08f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.3f && animinfo.IsName("zhujiao_jizo_02"))
                {
                    Toming_a = 0.2f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.6f && animinfo.IsName("zhujiao_jizo_02"))
                {
                    Toming_a = 0.4f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.8f && animinfo.IsName("zhujiao_jizo_02"))
                {
                    Toming_a = 0.3f;
                }


                if (Toming_a < 1.5 && animinfo.normalizedTime < 1 && animinfo.IsName("zhujiao_jife_03"))//透明闪烁
                {
                    Toming_a += 0.09f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.3f && animinfo.IsName("zhujiao_jife_03"))
                {
                    Toming_a = 0.2f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.6f && animinfo.IsName("zhujiao_jife_03"))
                {
                    Toming_a = 0.4f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.8f && animinfo.IsName("zhujiao_jife_03"))
                {
                    Toming_a = 0.3f;
                }


                if (Toming_a < 1.5 && animinfo.normalizedTime < 1 && animinfo.IsName("zhujiao_siwang"))//透明闪烁
                {
                    Toming_a += 0.09f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.3f && animinfo.IsName("zhujiao_siwang"))
                {
                    Toming_a = 0.2f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.6f && animinfo.IsName("zhujiao_siwang"))
                {
                    Toming_a = 0.4f;
                }
                else if (Toming_a > 0 && animinfo.normalizedTime == 0.8f && animinfo.IsName("zhujiao_siwang"))
                {
                    Toming_a = 0.3f;
                }
                // The sprite is looked up by the name "Shanho" every frame. If that object is
                // missing, GetComponent is called on null and throws.
                GameObject.Find("Shanho").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, Toming_a);//改变对象透明度。
            }
        }
        // Outside the hurt and death states, the camera's x and y are set back to 0 each frame and
        // the alpha falls by 0.1 per frame while it is above 0.
        if (dozhuo != 8 && dozhuo != 9 && dozhuo != 10 && dozhuo != 12)
        {
            ZJ_sxj.transform.position = new Vector3(0, 0, ZJ_sxj.transform.position.z);
            if (Toming_a > 0)
            {
                Toming_a -= 0.1f;
            }
            GameObject.Find("Shanho").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, Toming_a);//改变对象透明度。
        }


        // Keeps the attack box 1 unit ahead on the facing side and 0.5 units up, at z 0. Scale 1
        // places it toward negative x.
        if (transform.localScale.x == 1)
        {
            Goji_kuan.transform.position = new Vector3(transform.position.x - 1, transform.position.y + 0.5f, 0);//面朝，左。
        }
        else if (transform.localScale.x == -1)
        {
            Goji_kuan.transform.position = new Vector3(transform.position.x + 1, transform.position.y + 0.5f, 0);//面朝，右。
        }

        // Runs after the state switch, so a hit level overrides whatever state was chosen this
        // frame; the hit clip starts playing on the next Update.
        Bejizo_shilihua();//被击中动画实例化

        // Leaving the area (|x| at least 12 or |y| at least 8) respawns the character at one of
        // the two start points, chosen at random as in Start.
        if (transform.position.x >= 12 || transform.position.x <= -12)
        {
            int suiji = Random.Range(0, 2);//0是左，1是右。
            if (suiji == 0)
            {
                transform.position = new Vector3(4, 0.67f, 0);//重生位置
            }
            else if (suiji == 1)
            {
                transform.position = new Vector3(-4, 0.67f, 0);//重生位置
            }
        }
        else if (transform.position.y >= 8 || transform.position.y <= -8)
        {
            int suiji = Random.Range(0, 2);//0是左，1是右。
            if (suiji == 0)
            {
                transform.position = new Vector3(4, 0.67f, 0);//重生位置
            }
            else if (suiji == 1)
            {
                transform.position = new Vector3(-4, 0.67f, 0);//重生位置
            }
        }
    }


    /// <summary>
    /// Instantiates the "Zhujiao_gojikuan" resource; the copy gets the "(Clone)" suffix, which is
    /// the name Goji_delete and the idle state search for.
    /// </summary>
    void Goji_shilihua()//主角攻击实例化
    {
        GameObject.Instantiate(Resources.Load("Zhujiao_gojikuan"));//游戏物体实例化
    }
    void Goji_delete()
    {

        // Only the first object found with that name is removed per call.
        if (GameObject.Find("Zhujiao_gojikuan(Clone)"))//找到动画物体
        {
            Destroy(GameObject.Find("Zhujiao_gojikuan(Clone)"));//删除动画物体
        }
    }
    /// <summary>
    /// Maps the hit level to a state every frame. Level 3 is changed to -1 right away, so the
    /// knock-up is started once and then left to its own clip transitions.
    /// </summary>
    void Bejizo_shilihua()//被击中动画实例化
    {
        if (begoji_kg == 1)
        {
            dozhuo = 8;//被击状态1
        }
        if (begoji_kg == 2)
        {
            dozhuo = 9;//被击状态2
        }
        if (begoji_kg == 3)
        {
            dozhuo = 10;//被击飞
            begoji_kg = -1;
        }
    }
    /// <summary>
    /// Clears the hit level and returns to idle with the attack latch released, rerolling which
    /// attack variant comes next.
    /// </summary>
    void Bejizo_dohuajieshu()
    {
        goji_kaiguan = true;
        goji_ab = Random.Range(1, 3);
        begoji_kg = 0;
        dozhuo = 1;
    }
    /// <summary>
    /// Spawns the dash prefab from the Zhujiao_JN_shk resource folder.
    /// </summary>
    void Tuji_shilihua()//突击_生成动画
    {
        GameObject.Instantiate(Resources.Load("Zhujiao_JN_shk/Zhujiao_jn_tuji_SHK"));
    }
    /// <summary>
    /// Spawns the rise-skill prefab from the same resource folder.
    /// </summary>
    void Shengji_shilihua()//升腾_生成动画
    {
        GameObject.Instantiate(Resources.Load("Zhujiao_JN_shk/Zhujiao_jn_shengji_SHK"));
    }
}
