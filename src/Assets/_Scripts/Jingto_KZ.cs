/*
 * Each frame, moves this object's Camera and two assigned objects toward a view chosen by the
 * static value Guanka_ui.Shuzi_zhi. For values 2 to 4, the orthographic size grows by a fixed step
 * until it reaches a cap, while ho_ping and lan_ping shrink until their x scale reaches a floor.
 * Any other value leaves them unchanged. The steps are taken per frame, not per second, so the
 * change runs faster at higher frame rates.
 */
using UnityEngine;

public class Jingto_KZ : MonoBehaviour
{
    public GameObject ho_ping;
    public GameObject lan_ping;

    void Start()
    {
        
    }

    
    void Update()
    {
        // Each cap is tested before the step is added, so it can be passed by up to one step: in
        // case 2, a size of 6.69 becomes 6.71 and then stops.
        switch (Guanka_ui.Shuzi_zhi) {
            case 1: break;
            case 2: if (gameObject.GetComponent<Camera>().orthographicSize < 6.7f)
                { gameObject.GetComponent<Camera>().orthographicSize = gameObject.GetComponent<Camera>().orthographicSize + 0.02f; }
                if (ho_ping.transform.localScale.x > 0.7f)
                {
                    // Only the x scale is tested, y shrinks by the same 0.01, and z is always set
                    // to 1.
                    ho_ping.transform.localScale = new Vector3(ho_ping.transform.localScale.x - 0.01f, ho_ping.transform.localScale.y - 0.01f,1);
                }
                if (lan_ping.transform.localScale.x > 0.7f)
                {
                    lan_ping.transform.localScale = new Vector3(lan_ping.transform.localScale.x - 0.01f, lan_ping.transform.localScale.y - 0.01f, 1);
                }
                break;
            case 3: if (gameObject.GetComponent<Camera>().orthographicSize < 8f)
                { gameObject.GetComponent<Camera>().orthographicSize = gameObject.GetComponent<Camera>().orthographicSize + 0.03f; }
                if (ho_ping.transform.localScale.x > 0.5f)
                {
                    ho_ping.transform.localScale = new Vector3(ho_ping.transform.localScale.x - 0.01f, ho_ping.transform.localScale.y - 0.01f, 1);
                }
                if (lan_ping.transform.localScale.x > 0.5f)
                {
                    lan_ping.transform.localScale = new Vector3(lan_ping.transform.localScale.x - 0.01f, lan_ping.transform.localScale.y - 0.01f, 1);
                }
                break;
            case 4: if (gameObject.GetComponent<Camera>().orthographicSize < 8.3f)
                { gameObject.GetComponent<Camera>().orthographicSize = gameObject.GetComponent<Camera>().orthographicSize + 0.03f; }
                // In this case ho_ping stops at 0.47, while lan_ping stops at 0.5.
                if (ho_ping.transform.localScale.x > 0.47f)
                {
                    ho_ping.transform.localScale = new Vector3(ho_ping.transform.localScale.x - 0.01f, ho_ping.transform.localScale.y - 0.01f, 1);
                }
                if (lan_ping.transform.localScale.x > 0.5f)
                {
                    lan_ping.transform.localScale = new Vector3(lan_ping.transform.localScale.x - 0.01f, lan_ping.transform.localScale.y - 0.01f, 1);
                }
                break;
            default:  break;
        }
    }
}
