/*
 * Drives a two-stage boss with an Update state machine keyed by the static Dozuo_guanlqi code.
 * Random rolls into one shared counter pick moves between idle, walking, attacks, a skill, a
 * transition and death. Start spawns a damage box, the shared health bar and two range objects,
 * and Update keeps them on the boss's position and facing. Dropping to 150 health plays a one-time
 * transition into the second set of animations, and death can begin only from states 0 or 1.
 * Trigger callbacks keep the boss on the ground and within ±8 on x and apply the player's hits,
 * while three helpers spawn or remove attack prefabs.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Guai_03 : MonoBehaviour
{
    private Animator anim;
    public static int Dozuo_guanlqi = 0; //动画状态:0待机,1移动,2普通攻击,3跳碎剑,4死亡,5释放技能,6跳跃移动,7第二阶段移动,8第二阶段待机
    /// <summary>
    /// Static, so it is shared by every instance and readable by other classes; this class clamps
    /// it between 0 and the maximum.
    /// </summary>
    public static float guai03_HP = 210f;//怪物血量
    public  float guai03_zuida_HP = 210f;//怪物最大血量
    /// <summary>
    /// Every random roll goes into this one counter, and each roll overwrites the last. A check
    /// therefore sees only the roll made just before it in the same frame, or a value left from an
    /// earlier frame.
    /// </summary>
    int Xingwe_biangliang;//状态变量
    private float Guai03_fen_HP = 1f;//怪物掉血动画变量
    /// <summary>
    /// Starts true and is cleared the first time health is 150 or lower, so the transition to state
    /// 4 happens only once.
    /// </summary>
    bool siwang_kg = true;//怪物第二阶段死亡开关
    private GameObject Guaiwu_fanwe_03;//怪物攻击范围创建
    private GameObject Guaiwu_fanwe2_03;//怪物技能范围创建
    private GameObject guaiwu03_hp_tiao;//怪物血条
    private GameObject guaiwu03_hp_fen;//怪物掉血血条
    private GameObject Guai03_shanghaikuang_xinmo;//怪物伤害框
    /// <summary>
    /// The second-stage attack roll and the state 6 walk run only while this is false, and it is
    /// forced false in every state except 2.
    /// </summary>
    public static bool Guai_03_yingzhi=false;//怪物僵直
    /// <summary>
    /// When set, Update flips the facing and the skill range once and clears it, so each set causes
    /// exactly one flip.
    /// </summary>
    public static bool fang_sheng = false;//怪物翻转的开关
    private bool Xianji_kg;
    void Start()
    {
        anim = GetComponent<Animator>();
        // The damage box is found by its clone name right after spawning, and Update moves it with
        // the boss every frame.
        Instantiate(Resources.Load("Guaiwu03_xinmo"));
        Guai03_shanghaikuang_xinmo = GameObject.Find("Guaiwu03_xinmo(Clone)");
        // The health bar prefab is shared with other monsters and is spawned only if no clone
        // exists.
        if (GameObject.Find("Guaiwu_hp_03(Clone)") == false)
        {
            Instantiate(Resources.Load("Guaiwu_hp_03"));
        }
        guaiwu03_hp_tiao = GameObject.Find("Guaiwu_hp_01");
        guaiwu03_hp_fen = GameObject.Find("Guaiwu_hp_02");
        Instantiate(Resources.Load("Guaiwu_gojifanwe_03"));
        // Prefers an object already named without the clone suffix and otherwise takes the clone
        // just spawned.
        if (GameObject.Find("Guaiwu_gojifanwe_03"))
        {
            Guaiwu_fanwe_03 = GameObject.Find("Guaiwu_gojifanwe_03");
        }
        else
        {
            Guaiwu_fanwe_03 = GameObject.Find("Guaiwu_gojifanwe_03(Clone)");
        }
        Instantiate(Resources.Load("Guaiwu_gojifanwe2_03"));
        if (GameObject.Find("Guaiwu_gojifanwe2_03"))
        {
            Guaiwu_fanwe2_03= GameObject.Find("Guaiwu_gojifanwe2_03");
        }
        else
        {
            Guaiwu_fanwe2_03 = GameObject.Find("Guaiwu_gojifanwe2_03(Clone)");
        }

    }

    // Update is called once per frame
    void Update()//动画状态控制器
    {
        AnimatorStateInfo Guai03_state = anim.GetCurrentAnimatorStateInfo(0);
        //--------------------------------------------------------
        if (Dozuo_guanlqi == 8 && Dozuo_guanlqi != 7)//随机施放技能随机计数
        {
            Xingwe_biangliang = UnityEngine.Random.Range(1200, 1500);
        }
        if (Xingwe_biangliang == 1300)
        {
            Dozuo_guanlqi = 3;
        }//随机技能施放
        // A roll of 1000 out of 900..1049 (1 in 150) starts state 7. When state 3 was just chosen
        // this roll is skipped, so the 1300 stays and no later check matches it.
        if (Dozuo_guanlqi == 6 || Dozuo_guanlqi == 8 || Xianji_kg == true)//随机移动状态随机计数（非移动）
        {
            Xingwe_biangliang = UnityEngine.Random.Range(900, 1050);
        }
        if (Xingwe_biangliang == 1000)
        {
            Dozuo_guanlqi = 7;
            Xingwe_biangliang = 0;
            Xianji_kg = false;
        }//移动
        // The first time health is 150 or lower, the boss plays state 4, which returns to state 0
        // when its clip ends.
        if (guai03_HP <= 150 && siwang_kg == true)//第二阶段触发变量
        {
            Dozuo_guanlqi = 4;
            siwang_kg = false;
        }
        // Death starts only from states 0 or 1. Trace: health hits 0 in state 8, so the next check
        // sends the boss to 4; when that clip ends it goes to 0, and on the next frame this check
        // moves it to 9.
        if (Dozuo_guanlqi == 0 || Dozuo_guanlqi == 1)//第一阶段血量为0，状态为0，1死亡
        {
            if (guai03_HP <= 0)
            {
                guai03_HP = 0f;
                Dozuo_guanlqi = 9;
            }
        }
        if(guai03_HP <= 0&&Dozuo_guanlqi==8)//第二阶段待机状态时停止按键被踩
        {
            Dozuo_guanlqi = 4;
        }
        // Keeps the damage box under the boss at ground height -2.55 and mirrors the boss's
        // facing.
        if (Dozuo_guanlqi != 0 || Dozuo_guanlqi != 1)//伤害框跟随怪物
        {
            Guai03_shanghaikuang_xinmo.transform.position = new Vector3(transform.position.x,-2.55f,transform.position.z);
            Guai03_shanghaikuang_xinmo.transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
        //---------------------------------------------
        guaiwu03_hp_tiao.transform.localScale = new Vector3(guai03_HP / guai03_zuida_HP * 1f, 1, 1);//通过伤害构造血条
        guaiwu03_hp_fen.transform.localScale = new Vector3(Guai03_fen_HP, 1, 1);//滞后的血条
        if (Guai03_fen_HP > guai03_HP / guai03_zuida_HP * 1f)
        {
            Guai03_fen_HP -= 0.005f;
        }
        //----------------------------------------------
        if (fang_sheng==true)//怪物翻转
        {
            if (transform.localScale.x == 1)//翻转模型和技能范围
            {
                transform.localScale = new Vector3(-1, 1, 1);
                Guaiwu_fanwe2_03.transform.localScale = new Vector3(-1, 1, 1);
                fang_sheng = false;
            }
            else
            {
                transform.localScale = new Vector3(1, 1, 1);
                Guaiwu_fanwe2_03.transform.localScale = new Vector3(1, 1, 1);
                fang_sheng = false;
            }
        }
        // Both ranges follow the boss only while it idles or walks in the second stage, so they
        // stay put during attacks and skills.
        if (Dozuo_guanlqi == 8 || Dozuo_guanlqi == 6)//攻击范围跟随怪物
        {
           Guaiwu_fanwe_03.transform.position = new Vector3(transform.position.x,-1.95f,Guaiwu_fanwe_03.transform.position.z);
            Guaiwu_fanwe2_03.transform.position = new Vector3(transform.position.x, -1.95f, Guaiwu_fanwe_03.transform.position.z);
        }
        //-----------------------------------
        if (Dozuo_guanlqi != 2)//动画待机状态开关
        {
            Guai_03_yingzhi = false;
        }
        // A roll of 447 out of 370..449 (1 in 80) moves the boss from idle to the walk state 6,
        // and a fresh roll then replaces the 447.
        if (Dozuo_guanlqi==8 && Guai_03_yingzhi==false)//第二阶段待机状态转移攻击状态随机技能
        {
            Xingwe_biangliang = UnityEngine.Random.Range(370,450);
        }
        if (Xingwe_biangliang ==447)
        {
            Dozuo_guanlqi = 6;
            Xingwe_biangliang = UnityEngine.Random.Range(370,450);
        }
        // Past ±4 a narrow roll may hit 600 or 700, which turns the boss back inward. 600 faces 1
        // and walks toward -x, while 700 faces -1 and walks toward +x.
        if (Dozuo_guanlqi == 6 && Guai_03_yingzhi == false)//移动状态（随机走位）
        {
            if (transform.position.x <= -4)//移动范围限定
            {
                Xingwe_biangliang = UnityEngine.Random.Range(680, 710);
            }
            if(transform.position.x >= 4)//移动范围限定
            {
                Xingwe_biangliang = UnityEngine.Random.Range(580, 610);
            }
            if (Xingwe_biangliang == 600)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            if (Xingwe_biangliang == 700)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            // The boss steps 0.07 per frame against its facing, then has a 1 in 370 chance (800
            // out of 500..869) to stop and return to idle state 8.
            if (transform.localScale.x == 1)
            {
                transform.position = new Vector3(transform.position.x - 0.07f, transform.position.y, transform.position.z);//怪物静态移动
                Xingwe_biangliang = UnityEngine.Random.Range(500, 870);
                if (Xingwe_biangliang == 800)
                {
                    Dozuo_guanlqi = 8;
                }
            }
            if (transform.localScale.x == -1)
            {
                transform.position = new Vector3(transform.position.x + 0.07f, transform.position.y, transform.position.z);//怪物静态移动
                Xingwe_biangliang = UnityEngine.Random.Range(500, 870);
                if (Xingwe_biangliang == 800)
                {
                    Dozuo_guanlqi = 8;
                }
            }
        }
        // In first-stage idle, 260 out of 250..359 starts state 5, whose clip ends in second-stage
        // idle 8. The roll just below overwrites this one.
        if (Dozuo_guanlqi == 0)//第一阶段待机状态转第一阶段移动状态（随机走位）
        {
            Xingwe_biangliang = UnityEngine.Random.Range(250, 360);
        }
        if (Xingwe_biangliang == 260)
        {
            Dozuo_guanlqi = 5;
            Xingwe_biangliang = 0;
        }
        // A 1 in 249 chance (a roll of 7) starts walking, and the follow-up roll of 1..149 may
        // already be 53 or 22, which sets the direction in the block right below.
        if (Dozuo_guanlqi == 0)//第一阶段移动状态计数
        {
            Xingwe_biangliang = UnityEngine.Random.Range(1, 250);
        }
        if (Xingwe_biangliang == 7)
        {
            Dozuo_guanlqi = 1;
            Xingwe_biangliang = UnityEngine.Random.Range(1, 150);
        }
        // Each frame the boss moves 0.07 against its facing and re-rolls 1..69, where 8 returns it
        // to idle; only a roll of 53 or 22 turns it.
        if (Dozuo_guanlqi == 1)//第一阶段移动状态
        {
            if (Xingwe_biangliang == 53)//移动方向
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            if (Xingwe_biangliang == 22)//移动方向
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            if (transform.localScale.x == 1)
            {
                transform.position = new Vector3(transform.position.x - 0.07f, transform.position.y, transform.position.z);//怪物移动一格
                Xingwe_biangliang = UnityEngine.Random.Range(1, 70);//怪物随机计数移动
                if (Xingwe_biangliang == 8)
                {
                    Dozuo_guanlqi = 0;
                }
            }
            if (transform.localScale.x == -1)
            {
                transform.position = new Vector3(transform.position.x + 0.07f, transform.position.y, transform.position.z);//怪物移动一格
                Xingwe_biangliang = UnityEngine.Random.Range(1, 70);//怪物随机计数移动
                if (Xingwe_biangliang == 8)
                {
                    Dozuo_guanlqi = 0;
                }
            }
            // Past ±4 the roll is narrowed so the turning value comes up soon. At -4 the range
            // 19..69 holds 22 (face -1, move +x) but not 53. At 4 the range 40..89 holds 53 (face
            // 1, move -x) but not 22.
            if (transform.position.x <= -4)//怪物不出场景右侧
            {
                Xingwe_biangliang = UnityEngine.Random.Range(19, 70);
            }
            else if (transform.position.x >= 4)//怪物不出场景左侧
            {
                Xingwe_biangliang = UnityEngine.Random.Range(40, 90);
            }
        }
        if (guai03_HP>guai03_zuida_HP)//震荡误差
        {
            guai03_HP = guai03_zuida_HP;
        }
        // If the boss falls to y -3 or lower, it is put back on the ground line at -2.55.
        if (gameObject.transform.position.y <= -3)//安全高度
        {
            gameObject.transform.position = new Vector3(transform.position.x,-2.55f,transform.position.z);
        }
        //--------------------------------------------------
        switch (Dozuo_guanlqi)//动画随机状态
        {
            case 0:
                anim.Play("xinmo_benti_daiding");
                break;
            case 1:
                anim.Play("xinmo_benti_yido");
                break;
            case 2:
                anim.Play("xinmo_putogoji");
                if (Guai03_state.normalizedTime > 1f && Guai03_state.IsName("xinmo_putogoji"))
                {
                    
                    Dozuo_guanlqi = 8;                     
                }
                break;

            case 3:
                anim.Play("xinmo_shepao");
                if (Guai03_state.normalizedTime > 1f && Guai03_state.IsName("xinmo_shepao"))
                {
                    Dozuo_guanlqi = 8;
                }
                break;
            case 4:
                anim.Play("xinmo_shosuo_a");
                // While state 4 plays, each frame has a 1 in 9 chance to spawn a Jinbi_XZ prefab.
                if (UnityEngine.Random.Range(1, 10) == 7)
                {
                    Instantiate(Resources.Load("Jinbi_shuzi/Jinbi_XZ"));
                }
                if (Guai03_state.normalizedTime > 1f && Guai03_state.IsName("xinmo_shosuo_a"))
                {
                    Dozuo_guanlqi = 0;
                }
                break;
            case 5:
                anim.Play("xinmo_shosuo_b");
                if (Guai03_state.normalizedTime > 1f && Guai03_state.IsName("xinmo_shosuo_b"))
                {
                    Dozuo_guanlqi = 8;
                }
                break;
            
            case 6:
                anim.Play("xinmo_yido");
                break;
            case 7:
                anim.Play("xinmo_yishi");
                if (Guai03_state.normalizedTime > 1f && Guai03_state.IsName("xinmo_yishi"))
                {
                    Dozuo_guanlqi = 8;
                }
                break;
            case 8:
                anim.Play("xinmo_daiding");
                break;
            case 9:
                anim.Play("xinmo_siwang");
                // Death sets layer 11 and spawns Jinbi_XZ with a 1 in 44 chance per frame. Past
                // 90% of the clip it removes the health bar, the damage box and both range
                // objects, adds one to Guanka_ui.Shuzi_zhi and destroys the boss.
                gameObject.layer = 11;
                if (UnityEngine.Random.Range(1, 45) == 7)
                {
                    Instantiate(Resources.Load("Jinbi_shuzi/Jinbi_XZ"));
                }
                if (Guai03_state.normalizedTime >= 0.9f && Guai03_state.IsName("xinmo_siwang"))
                {
                    Destroy(GameObject.Find("Guaiwu_hp_03(Clone)"));
                    Destroy(GameObject.Find("Guaiwu_hp_01"));
                    Destroy(GameObject.Find("Guaiwu_hp_02"));
                    Destroy(GameObject.Find("Guaiwu03_xinmo(Clone)"));
                    Destroy(GameObject.Find("Guaiwu_gojifanwe_03(Clone)"));
                    Destroy(GameObject.Find("Guaiwu_gojifanwe2_03(Clone)"));
                    Guanka_ui.Shuzi_zhi += 1;
                    Destroy(gameObject);
                }
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Any trigger overlap pins the boss to ground height and, for each frame it stays past ±8 on
    /// x, pushes it 0.08 back inward.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        gameObject.transform.position = new Vector3(transform.position.x, -2.55f, transform.position.z);
        if (transform.position.x <= -8)//防止越过场景边界
        {
            transform.position = new Vector3(transform.position.x + 0.08f,transform.position.y, transform.position.z);
        }
        else if (transform.position.x >= 8)
        {
            transform.position = new Vector3(transform.position.x - 0.08f, transform.position.y, transform.position.z);
        }
    }
    private void OnTriggerEnter2D(Collider2D collider)//防止越过场景边界
    {
        if (transform.position.x <= -8)
        {
            transform.position = new Vector3(transform.position.x + 0.08f, transform.position.y, transform.position.z);
        }
        else if (transform.position.x >= 8)
        {
            transform.position = new Vector3(transform.position.x - 0.08f, transform.position.y, transform.position.z);
        }
        // A hit from the player's attack box costs Zhujiao_kz.Shanghai health, clamped at 0, after
        // which a player attack box clone found by name is destroyed.
        if (collider.gameObject.name == "Zhujiao_gojikuan(Clone)")//怪物攻击范围内被主角伤害
        {
            guai03_HP -= Zhujiao_kz.Shanghai;
            if (guai03_HP <= 0)
            {
                guai03_HP = 0f;
            }
            if (GameObject.Find("Zhujiao_gojikuan(Clone)"))
            {
                Destroy(GameObject.Find("Zhujiao_gojikuan(Clone)"));
            }
        }
    }
    /// <summary>
    /// These helpers spawn or remove boxes by prefab name, and the remover does nothing when no
    /// clone is present.
    /// </summary>
    void Guaiwu03_goji()//创建攻击框
    {
        Instantiate(Resources.Load("Guaiwu_shanghaikuang_03"));
    }
    void Guaiwu03_delete()//删除攻击框
    {
        if (GameObject.Find("Guaiwu_shanghaikuang_03(Clone)"))
        {
            Destroy(GameObject.Find("Guaiwu_shanghaikuang_03(Clone)"));
        }
    }
    void Guaiwu03_tozhiwu()//创建吐飞剑
    {
        Instantiate(Resources.Load("xinmo_zan_tozhiwu"));
    }
}
