/*
 * Controls one monster: it picks attacks at random based on how close the player is, drives the
 * Animator from the shared dozuo_zhuangtai state, and updates a two-layer health bar. HP and state
 * are static, so other scripts and the hit trigger share them. Start must run first because it
 * creates the bar prefab and caches its parts. When the death animation is almost over, the
 * monster, its bar and its attack hitbox are removed and Guanka_ui.Shuzi_zhi is incremented.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Guai_01 : MonoBehaviour
{
    GameObject zhujiao;
    GameObject guaiwu_hp_tiao;
    GameObject guaiwu_hp_fen;
    /// <summary>
    /// Trailing bar fraction in 0..1; it falls toward the real HP fraction instead of jumping to
    /// it.
    /// </summary>
    float Guai_fen_HP = 1f;
    public float guai_zuida_HP = 60f;
    /// <summary>
    /// Static, so it is shared across instances and Start does not reset it.
    /// </summary>
    public static float guai_HP = 60f;
    Animator anim;
    int goji_shuji;
    public GameObject guaiwu_gojik;
    /// <summary>
    /// 0 idle, 1 dying, 2 and 3 the two attacks, 4 hit reaction; each value selects an animation
    /// below.
    /// </summary>
    public static int dozuo_zhuangtai = 0;
    void Start()
    {
        anim = GetComponent<Animator>();
        zhujiao = GameObject.Find("Zhujiao_yuzhiti");
        // The bar prefab must exist before the two Find calls, which look up its parts by name.
        Instantiate(Resources.Load("Guaiwu_hp_03"));
        guaiwu_hp_tiao = GameObject.Find("Guaiwu_hp_01");
        guaiwu_hp_fen = GameObject.Find("Guaiwu_hp_02");
    }

    // Update is called once per frame
    void Update()
    {
        AnimatorStateInfo currentInfo = anim.GetCurrentAnimatorStateInfo(0);//获取动画信息
        // The inner range runs second and overrides the first: within |x| ≤ 1.5 the roll is
        // 137..262, and between 1.5 and 3 it is 1..119. Outside both ranges the previous roll is
        // kept.
        if (zhujiao.transform.position.x <= 3f && zhujiao.transform.position.x >= -3f)
        {
            goji_shuji = Random.Range(1, 120);
        }
        if(zhujiao.transform.position.x <= 1.5f && zhujiao.transform.position.x >= -1.5f)
        {
            goji_shuji = Random.Range(137, 263);
        }
        // A roll of 7 has a 1-in-119 chance per frame, and 161 has a 1-in-126 chance per frame;
        // neither triggers once the player's HP is exactly 0.
        if (goji_shuji == 7 && Zhujiao_hopeng.zhujiao_HP != 0)
        {
            dozuo_zhuangtai = 2;
        }
        if (goji_shuji == 161 && Zhujiao_hopeng.zhujiao_HP != 0)
        {
            dozuo_zhuangtai = 3;
        }
        // Once the attack or hit animation has played past its end (normalizedTime > 1), the state
        // returns to idle.
        if (currentInfo.normalizedTime > 1.0f && currentInfo.IsName("guai01_goji"))
        {
            dozuo_zhuangtai = 0;
        }
        if (currentInfo.normalizedTime > 1.0f && currentInfo.IsName("guai01_tankai"))
        {
            dozuo_zhuangtai = 0;
        }
        if (currentInfo.normalizedTime > 1.0f && currentInfo.IsName("guai01_begoji"))
        {
            dozuo_zhuangtai = 0;
        }
        if (currentInfo.normalizedTime > 0.9f && currentInfo.IsName("guai01_shiwa"))
        {
            if (GameObject.Find("Guaiwu_gojikuang_01(Clone)"))//查询指定物体
            {
                Destroy(GameObject.Find("Guaiwu_gojikuang_01(Clone)"));
            }
            Destroy(gameObject);
            Destroy(GameObject.Find("Guaiwu_hp_03(Clone)"));
            Guanka_ui.Shuzi_zhi += 1;
        }
        if (guai_HP <= 0)
        {
            guai_HP = 0f;
            anim.Play("guai01_shiwa");//播放动画
            dozuo_zhuangtai = 1;
        }
        // The bar's x scale is the HP fraction, e.g. 30/60 gives 0.5; the trailing bar then moves
        // down by 0.005 per frame, taking 100 frames to go from 1 to 0.5.
        guaiwu_hp_tiao.transform.localScale = new Vector3(guai_HP / guai_zuida_HP * 1, 1, 1);//调整怪物血条
        guaiwu_hp_fen.transform.localScale = new Vector3(Guai_fen_HP, 1, 1);//调整怪物分血条
        if(Guai_fen_HP > guai_HP / guai_zuida_HP * 1f)
        {
            Guai_fen_HP -= 0.005f;
        }

        //怪物转向
        if(zhujiao.transform.position.x > 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else if (zhujiao.transform.position.x < 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        //gojik调整方位
        if(transform.localScale.x == 1 && dozuo_zhuangtai == 2)
        {
            guaiwu_gojik.transform.position = new Vector3(-2.1f, -0.6f, 0f);
        }
        else if (transform.localScale.x == -1 && dozuo_zhuangtai == 2)
        {
            guaiwu_gojik.transform.position = new Vector3(2.1f, -0.6f, 0f);
        }
        if (transform.localScale.x == -1 && dozuo_zhuangtai == 3)
        {
            guaiwu_gojik.transform.position = new Vector3(0f, -1.88f, 0f);
        }
        else if (transform.localScale.x == 1 && dozuo_zhuangtai == 3)
        {
            guaiwu_gojik.transform.position = new Vector3(0f, -1.88f, 0f);
        }
        if (dozuo_zhuangtai == 0)
        {
            anim.Play("guai01_daiding");//播放动画
        }
        if(dozuo_zhuangtai == 1)
        {
            anim.Play("guai01_shiwa");//播放动画
            // Layer 11 is set once the death state begins; each frame in this state has a 1-in-19
            // chance to spawn a coin.
            gameObject.layer = 11;
            if (Random.Range(1, 20) == 7)
            {
                Instantiate(Resources.Load("Jinbi_shuzi/Jinbi_XZ"));//实例化物体
            }
        }
        if (dozuo_zhuangtai == 2)
        {
            anim.Play("guai01_goji");//播放动画
        }
        if (dozuo_zhuangtai == 3)
        {
            anim.Play("guai01_tankai");//播放动画
        }
        if (dozuo_zhuangtai == 4)
        {
            anim.Play("guai01_begoji");//播放动画
            // Each frame of the hit state has a 1-in-39 chance to spawn a coin.
            if (Random.Range(1, 40) == 7)
            {
                Instantiate(Resources.Load("Jinbi_shuzi/Jinbi_XZ"));//实例化物体
            }
        }
    }
    //动画
    private void Guaiwu_goji()
    {
        // Spawns the attack hitbox prefab; Guaiwu_delete removes it again by its clone name.
        Instantiate(Resources.Load("Guaiwu_gojikuang_01"));//实例化物体
    }
    private void Guaiwu_delete()
    {
        if (GameObject.Find("Guaiwu_gojikuang_01(Clone)"))//查询指定物体
        {
            Destroy(GameObject.Find("Guaiwu_gojikuang_01(Clone)"));
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //伤血
        if (collision.gameObject.name == "Zhujiao_gojikuan(Clone)")
        {
            // Damage is the player's static attack value; any hit also switches the state to 4,
            // the hit reaction.
            guai_HP -= Zhujiao_kz.Shanghai;//主角攻击力
            dozuo_zhuangtai = 4;
            if (guai_HP <= 0)
            {
                guai_HP = 0;
            }
            if (GameObject.Find("Zhujiao_gojikuan(Clone)"))//查询指定物体
            {
                Destroy(GameObject.Find("Zhujiao_gojikuan(Clone)"));
            }
        }
    }
}
