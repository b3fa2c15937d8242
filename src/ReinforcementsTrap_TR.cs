/*
 * Spawns a batch of enemy units the first time a non-bullet object tagged OurForces enters this
 * trigger, then removes the trap three seconds later. The three public flags choose which groups
 * Generate_Troops creates and can be combined. Every unit appears at a random horizontal offset
 * around point_GenUnits and shares its rotation.
 */
using UnityEngine;

public class ReinforcementsTrap_TR : MonoBehaviour
{
    /// <summary>
    /// Each flag adds its own group independently. With all three false, an entry still arms the
    /// latch and destroys the trap but spawns nothing.
    /// </summary>
    public bool soldier_Trap;
    public bool tank_Trap;
    public bool aircraft_Trap;

    /// <summary>
    /// Centre and facing for every spawned unit. Offsets are added in world space, so its rotation
    /// does not turn the scatter square.
    /// </summary>
    public Transform point_GenUnits;

    public GameObject soldier_Rifle;
    public GameObject soldier_Submachinegun;
    public GameObject soldier_Machinegun;

    public GameObject vehicle_HalfTrack;

    public GameObject tank_Panzer5th;
    public GameObject tank_Panzer6th;

    public GameObject aircraft_Bf109;

    /// <summary>
    /// Set on the first qualifying entry, so later entries during the three seconds before
    /// destruction spawn nothing more.
    /// </summary>
    bool COT_TrapOn;

    void Generate_Troops()
    {
        // Infantry group: 4 rifle, 3 submachine gun and 3 machine gun soldiers plus 2 half-tracks,
        // 12 units in all.
        if(soldier_Trap)
        {
            // x and z offsets are each picked from -10 to 10, so units land in a 20 by 20 square
            // at the anchor's height. Positions are not checked against each other, so units can
            // overlap.
            Instantiate(soldier_Rifle, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Rifle, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Rifle, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Rifle, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);

            Instantiate(soldier_Submachinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Submachinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Submachinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);

            Instantiate(soldier_Machinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Machinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Machinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);

            Instantiate(vehicle_HalfTrack, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(vehicle_HalfTrack, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
        }

        // Armour group: the same 10 soldiers as the infantry group, then one of each Panzer prefab
        // instead of the half-tracks, again 12 units.
        if(tank_Trap)
        {
            Instantiate(soldier_Rifle, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Rifle, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Rifle, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Rifle, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);

            Instantiate(soldier_Submachinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Submachinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Submachinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);

            Instantiate(soldier_Machinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Machinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(soldier_Machinegun, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);

            Instantiate(tank_Panzer5th, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(tank_Panzer6th, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f)), point_GenUnits.rotation);
        }

        // Air group: 4 Bf109s scattered over the same 20 by 20 square but raised 35 units above
        // the anchor.
        if(aircraft_Trap)
        {
            Instantiate(aircraft_Bf109, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 35f, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(aircraft_Bf109, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 35f, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(aircraft_Bf109, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 35f, Random.Range(-10f, 10f)), point_GenUnits.rotation);
            Instantiate(aircraft_Bf109, point_GenUnits.position + new Vector3(Random.Range(-10f, 10f), 35f, Random.Range(-10f, 10f)), point_GenUnits.rotation);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Only objects tagged OurForces count, and the two bullet names are excluded by exact
        // name, so those shots alone do not spring the trap.
        if(other.gameObject.CompareTag("OurForces"))
        {
            if(other.gameObject.name != "US_Bullet_GI" && other.gameObject.name != "US_CASBullet_GI")
            {
                if(!COT_TrapOn)
                {
                    Generate_Troops();
                    COT_TrapOn = true;
                    // The delayed destroy leaves the trap in place for 3 seconds; the latch above
                    // blocks any repeat during that time.
                    Destroy(gameObject, 3f);
                }
            }
        }
    }
}
