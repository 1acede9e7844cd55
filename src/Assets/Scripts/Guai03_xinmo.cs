/*
 * Applies damage from the player's attack hitbox (Zhujiao_gojikuan clones) to the static Guai_03
 * HP, but only while Guai_03.Dozuo_guanlqi is neither 0 nor 1. HP is clamped at zero, and a hitbox
 * with that name is then removed.
 */
using UnityEngine;

public class Guai03_xinmo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (Guai_03.Dozuo_guanlqi != 0 && Guai_03.Dozuo_guanlqi != 1)
        {
            if (collision.gameObject.name == "Zhujiao_gojikuan(Clone)")
            {
                Guai_03.guai03_HP -= Zhujiao_kz.Shanghai;
                if (Guai_03.guai03_HP <= 0)
                {
                    Guai_03.guai03_HP = 0;

                }
                // GameObject.Find returns some object with that name, which need not be the one
                // that entered this trigger.
                if (GameObject.Find("Zhujiao_gojikuan(Clone)"))//查询指定物体
                {
                    Destroy(GameObject.Find("Zhujiao_gojikuan(Clone)"));
                }
            }
        }
    }
}
