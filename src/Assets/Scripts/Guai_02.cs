/*
 * Runs one melee monster as a state machine stepped in FixedUpdate. The static Dohua_zhuangtai
 * code picks which animation plays, and random rolls, the player's position and hits received move
 * it between idle, two attacks, a three-part jump attack, a hurt state and death. Each fixed step
 * it also redraws a health bar and a slower trailing bar, places the attack box by facing, and
 * turns toward the player. OnTriggerEnter2D applies the player's damage and counts hits, and four
 * small helpers spawn or remove attack boxes by prefab name. Health, state and hit count are
 * static, so every instance and other classes share them.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Guai_02 : MonoBehaviour
{
    private Animator anim;
    /// <summary>
    /// Static, so every Guai_02 shares one health value; nothing in this class restores it to full.
    /// </summary>
    public static float guai02_HP = 150f;
    public static int Dohua_zhuangtai = 0; //动画状态0待，1普通攻击，2旋转第一下，3跳跃第一下，4跳跃第二下，5跳跃第三下，6被攻击，7死亡
    /// <summary>
    /// Fraction of the bar, where 1 is full, drawn by the trailing bar. It only falls, 0.005 per
    /// fixed step, until it is no longer above the real health fraction.
    /// </summary>
    private float Guai02_fen_HP = 1f;//怪物掉血动画
    public float guai02_zuida_HP = 150f;

    /// <summary>
    /// One random roll is reused by both attack checks, and each check compares against a value
    /// only its own range can produce.
    /// </summary>
    int goji_shuji = 0;
    public GameObject zhujiao; //主角
    public GameObject guaiwu_gojik02; //怪物攻击框
    private GameObject guaiwu02_hp_tiao;//怪物血条
    private GameObject guaiwu02_hp_fen;//怪物粉条
    /// <summary>
    /// Counts hits that put the monster into the hurt state. It stops at 4, and then FixedUpdate
    /// forces a counter-attack and resets it to 0.
    /// </summary>
    public static int begoji_jiyi=0;//被攻击次数计数（是否被攻击四次）
    /// <summary>
    /// While true the monster neither rolls random attacks nor turns. The jump skill and state 4
    /// set it, and the end of state 5 or state 6 clears it.
    /// </summary>
    private bool Jineng_kg;
    void Start()
    {
        anim = GetComponent<Animator>();
        zhujiao = GameObject.Find("Zhujiao_yuzhiti");
        // Unity's implicit bool treats a missing object as false, so the shared health bar prefab
        // is spawned only when no clone exists yet.
        if (GameObject.Find("Guaiwu_hp_03(Clone)") == false)
        {
            Instantiate(Resources.Load("Guaiwu_hp_03"));
        }
        guaiwu02_hp_tiao = GameObject.Find("Guaiwu_hp_01");
        guaiwu02_hp_fen = GameObject.Find("Guaiwu_hp_02");
    }


    void FixedUpdate()
    {
        AnimatorStateInfo guai02_state = anim.GetCurrentAnimatorStateInfo(0);
        // Random.Range with ints excludes the upper bound, so this picks 1 or 2: a normal or
        // spinning attack instead of a fifth stagger.
        if (begoji_jiyi == 4)//怪物被连续攻击4次
        {
            Dohua_zhuangtai = UnityEngine.Random.Range(1, 3);
            begoji_jiyi = 0;
        }
        // The skill triggers when the player stands within 3 units of the world origin, not of the
        // monster, and Zhujiao_kz.dozhuo is 3.
        if (zhujiao.transform.position.x < 3f && zhujiao.transform.position.x > -3 && Zhujiao_kz.dozhuo == 3)//使用技能
        {
            Dohua_zhuangtai = 3;
            Jineng_kg = true;
        }
        // Bar width is the health fraction: with 150 max and 120 left the scale is 0.8, and the
        // trailing bar then needs 40 fixed steps to fall from 1 to 0.8.
        guaiwu02_hp_tiao.transform.localScale = new Vector3(guai02_HP / guai02_zuida_HP * 1f, 1, 1);//怪物头上的血条
        guaiwu02_hp_fen.transform.localScale = new Vector3(Guai02_fen_HP, 1, 1);//滞后的血条
        if (Guai02_fen_HP > guai02_HP / guai02_zuida_HP * 1f)//掉血动画
        {
            Guai02_fen_HP -= 0.005f;
        }
        // This runs every step, so if a hit switches a dead monster to state 6, it is put back to
        // 7 before the switch below.
        if (guai02_HP <= 0)//血为0状态死亡
        {
            guai02_HP = 0f;
            Dohua_zhuangtai = 7;
        }
        // Order matters here. This roll has a 1 in 79 chance of being 7 and is checked at once,
        // before the wider 3.8-unit roll below overwrites it, so a player within 1.7 units faces
        // both attack chances each step.
        if (zhujiao.transform.position.x <= 1.7f && zhujiao.transform.position.x >= -1.7f && Jineng_kg ==false)
        {
            goji_shuji = UnityEngine.Random.Range(1, 80);
        }
        if (goji_shuji == 7&&Zhujiao_hopeng.zhujiao_HP!=0 && Dohua_zhuangtai != 7)
        {
            Dohua_zhuangtai = 2;
            goji_shuji = 0;
        }
        // Within 3.8 units the roll is 150..279, so 177 starts a normal attack about once in 130
        // steps.
        if (zhujiao.transform.position.x <= 3.8f && zhujiao.transform.position.x >= -3.8f && Jineng_kg ==false)
        {
            goji_shuji = UnityEngine.Random.Range(150, 280);
        }
        if (goji_shuji == 177 && Dohua_zhuangtai != 7)
        {
            Dohua_zhuangtai = 1;
            goji_shuji = 0;
        }
        // Moves the attack box to the side the monster faces, at x ±2 for the normal attack; for
        // the spin it is centred at x 0 either way.
        if(transform.localScale.x == 1&&Dohua_zhuangtai==1)
        {
            guaiwu_gojik02.transform.position = new Vector3(2, -1.94f, 0); 
        }
        else if (transform.localScale.x == -1 && Dohua_zhuangtai == 1)
        {
            guaiwu_gojik02.transform.position = new Vector3(-2, -1.94f, 0); 
        }
        if (transform.localScale.x == 1 && Dohua_zhuangtai == 2)
        {
            guaiwu_gojik02.transform.position = new Vector3(0,-1.94f, 0); 
        }
        else if (transform.localScale.x == -1 && Dohua_zhuangtai == 2)
        {
            guaiwu_gojik02.transform.position = new Vector3(0, -1.94f, 0); 
        }
        // Each one-shot state ends once its clip passes its end (normalizedTime above 1). The name
        // check stops a stale state from a previous clip from ending this one.
        switch (Dohua_zhuangtai)
        {
            case 0://待机
                anim.Play("quchoguai_daiding");
                break;
            case 1://普通攻击
                anim.Play("quchoguai_putogoji");
                if (guai02_state.normalizedTime > 1f && guai02_state.IsName("quchoguai_putogoji"))
                {
                    Dohua_zhuangtai = 0;
                }
                break;
            case 2://旋转攻击
                anim.Play("quchoguai_xiashengoji");
                if (guai02_state.normalizedTime > 1f && guai02_state.IsName("quchoguai_xiashengoji"))
                {
                    Dohua_zhuangtai = 0;
                }
                break;
            case 3://跳跃攻击第一下
                // The first jump part hands over at 0.9 instead of 1, chaining straight into part
                // two.
                anim.Play("quchoguai_shetozhuan_a");
                if (guai02_state.normalizedTime > 0.9f && guai02_state.IsName("quchoguai_shetozhuan_a"))
                {
                    Dohua_zhuangtai = 4;
                }
                break;
            case 4://跳跃攻击第二下
                anim.Play("quchoguai_shetozhuan_b");
                if (guai02_state.normalizedTime > 1f && guai02_state.IsName("quchoguai_shetozhuan_b"))
                {
                    Dohua_zhuangtai = 5;
                }
                break;
            case 5://跳跃攻击第三下
                anim.Play("quchoguai_shetozhuan_c");
                if (guai02_state.normalizedTime > 1f && guai02_state.IsName("quchoguai_shetozhuan_c"))
                {
                    // The jump skill has ended: turning and random attacks are unlocked, and the
                    // jump attack box is removed if it is still there.
                    Dohua_zhuangtai = 0;
                    Jineng_kg = false;
                    if (GameObject.Find("Guaiwu_gojikuang_sheto_02(Clone)"))
                    {
                        Destroy(GameObject.Find("Guaiwu_gojikuang_sheto_02(Clone)"));
                    }
                }
                break;
            case 6://被攻击
                anim.Play("quchoguai_begoji");
                // While hurt, each step has a 1 in 59 chance to spawn a Jinbi_XZ prefab.
                if( UnityEngine.Random.Range(1,60) ==7)
                {
                    Instantiate(Resources.Load("Jinbi_shuzi/Jinbi_XZ"));
                }
                if (guai02_state.normalizedTime > 1f && guai02_state.IsName("quchoguai_begoji"))
                {
                    Dohua_zhuangtai = 0;
                    Jineng_kg = false;
                }
                break;
            case 7://死亡
                anim.Play("quchoguai_siwang");
                if (UnityEngine.Random.Range(1, 20) == 7)
                {
                    Instantiate(Resources.Load("Jinbi_shuzi/Jinbi_XZ"));
                }
                gameObject.layer = 11;
                // Past 90% of the death clip, this removes the attack box and the shared health
                // bar, adds one to Guanka_ui.Shuzi_zhi and destroys the monster.
                if (guai02_state.normalizedTime >= 0.9f && guai02_state.IsName("quchoguai_siwang"))
                {
                    if (GameObject.Find("Guaiwu_gojikuang_02(Clone)"))
                    {
                        Destroy(GameObject.Find("Guaiwu_gojikuang_02(Clone)"));
                    }
                    Destroy(GameObject.Find("Guaiwu_hp_03(Clone)"));
                    Guanka_ui.Shuzi_zhi += 1;
                    Destroy(gameObject);
                }

                break;
            default:
                break;
        }
        if (Dohua_zhuangtai == 4)//跳跃状态时无敌
        {
            Jineng_kg = true;
        }
        // Facing follows the sign of the player's x relative to the world origin; at exactly 0 the
        // current facing is kept.
        if (zhujiao.transform.position.x > 0 && Jineng_kg==false)//怪物朝向
        {
            transform.localScale = new Vector3(1, 1f, 1f);
        }
        else if (zhujiao.transform.position.x < 0 && Jineng_kg == false)
        {
            transform.localScale = new Vector3(-1, 1f, 1f);
        }
    }
    /// <summary>
    /// Each of these helpers spawns or removes a box by prefab name. The removers look for the
    /// clone first, so they do nothing when none is present.
    /// </summary>
    void Guaiwu02_goji()//怪物攻击创建攻击框
    {
        Instantiate(Resources.Load("guaiwu_gojikuang_02"));
    }
    void Guaiwu02_delete()//删除旋转攻击框
    {
        if (GameObject.Find("Guaiwu_gojikuang_02(Clone)"))
        {
            Destroy(GameObject.Find("Guaiwu_gojikuang_02(Clone)"));
        }
    }
    void Guaiwu02_goji02()//怪物攻击创建跳跃第三下攻击框
    {
        Instantiate(Resources.Load("Guaiwu_gojikuang_sheto_02"));
    }
    void Guaiwu02_delete02()//删除跳跃第三下攻击框
    {
        if (GameObject.Find("Guaiwu_gojikuang_sheto_02(Clone)"))
        {
            Destroy(GameObject.Find("Guaiwu_gojikuang_sheto_02(Clone)"));
        }
    }

    /// <summary>
    /// Only the player's attack box clone hurts the monster. Once four hits are counted, the hurt
    /// state and counting are skipped. Health is clamped at 0, and the monster's own attack box is
    /// removed, cancelling an attack in progress.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.name == "Zhujiao_gojikuan(Clone)")//怪物范围内被主角攻击次数
        {
            guai02_HP = guai02_HP - Zhujiao_kz.Shanghai;
            if (begoji_jiyi != 4)
            {
                Dohua_zhuangtai = 6;
                begoji_jiyi += 1;
            }
            if (guai02_HP <= 0)
            {
                guai02_HP = 0f;
            }
            if (GameObject.Find("Guaiwu_gojikuang_02(Clone)"))
            {
                Destroy(GameObject.Find("Guaiwu_gojikuang_02(Clone)"));
            }
        }
    }
}
