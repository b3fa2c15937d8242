/*
 * Fires one rocket prefab about every 0.9 seconds from a spawn point chosen at random from eight.
 * Update calls Fire every frame, and Fire advances the timer and decides whether to shoot.
 */
using UnityEngine;

public class RocketLauncher_TR : MonoBehaviour
{
    public GameObject rocket;

    public Transform point_GenRocket1;
    public Transform point_GenRocket2;
    public Transform point_GenRocket3;
    public Transform point_GenRocket4;
    public Transform point_GenRocket5;
    public Transform point_GenRocket6;
    public Transform point_GenRocket7;
    public Transform point_GenRocket8;

    Ctrl_Tank_TR tank;

    /// <summary>
    /// Seconds since the last shot. It is reset to 0 rather than reduced by waitFire, so any
    /// overshoot is dropped.
    /// </summary>
    float timeFire;
    float waitFire = 0.9f;

    void Awake()
    {
        tank = gameObject.GetComponentInParent<Ctrl_Tank_TR>();
    }

    void Fire()
    {
        timeFire += Time.deltaTime;
        
        // Strict greater-than fires on the first frame past 0.9 s. At a steady 0.016 s per frame,
        // 56 frames give 0.896 and the 57th gives 0.912, so that frame fires.
        if(timeFire > waitFire)
        {
            // Integer Random.Range excludes its maximum, so this gives 1 to 8 with equal chance,
            // one value per spawn point.
            int launcher = Random.Range(1, 9);

            if (launcher == 1)
            {
                Instantiate(rocket, point_GenRocket1.position, point_GenRocket1.rotation);
            }

            if (launcher == 2)
            {
                Instantiate(rocket, point_GenRocket2.position, point_GenRocket2.rotation);
            }

            if (launcher == 3)
            {
                Instantiate(rocket, point_GenRocket3.position, point_GenRocket3.rotation);
            }

            if (launcher == 4)
            {
                Instantiate(rocket, point_GenRocket4.position, point_GenRocket4.rotation);
            }

            if (launcher == 5)
            {
                Instantiate(rocket, point_GenRocket5.position, point_GenRocket5.rotation);
            }

            if (launcher == 6)
            {
                Instantiate(rocket, point_GenRocket6.position, point_GenRocket6.rotation);
            }

            if (launcher == 7)
            {
                Instantiate(rocket, point_GenRocket7.position, point_GenRocket7.rotation);
            }

            if (launcher == 8)
            {
                Instantiate(rocket, point_GenRocket8.position, point_GenRocket8.rotation);
            }

            timeFire = 0;
        }
    }

    void Update()
    {
        Fire();
    }
}
