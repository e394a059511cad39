using UnityEngine;



public class SpawnEnemy : MonoBehaviour
{
    public GameObject[] enemies;
    public GameObject[] spawn_points;
    int rand;
    int rand1;
    int randprev;
    int randprevprev;
    float distance;
    public GameObject player;
    Quaternion rotation = new Quaternion(0,0,0,0);
 


    // Start is called before the first frame update
    void Start()
    {
        Spawn();
    }

    public void Spawn()
    {
        //No point can pass the checks below
        if (spawn_points.Length < 2 || System.Array.TrueForAll(spawn_points, s => Vector3.Distance(player.transform.position, s.transform.position) <= 20))
        { return; }
        //Pick a spawn point that differs from the last two picks
    p:
        randprevprev = randprev;
        // Shifts on every attempt, so rejected picks also count as recent ones.
        randprev = rand;
        // Integer Range excludes the maximum, so any index of spawn_points can be drawn.
        rand = Random.Range(0, spawn_points.Length);
        if (rand == randprev || rand == randprevprev)
        { goto p; }
        //Distance Check
        distance = Vector3.Distance(player.transform.position, spawn_points[rand].transform.position);
        // Points 20 units or nearer to the player are rejected and redrawn.
        if (distance <= 20)
        { Debug.Log("goto");
            goto p; }
        //Set enemy to spawn
        rand1 = Random.Range(0, enemies.Length);
        Instantiate(enemies[rand1], spawn_points[rand].transform.position, rotation);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        foreach (var spawn_point in spawn_points)
        {
            Gizmos.DrawSphere(spawn_point.transform.position, 1);
        }        
    }
}
