/*
 * After a 16-second delay, keeps five enemies present: each frame, any slot whose instance reads
 * as null (never spawned or destroyed) gets a fresh copy of its prefab at its fixed position.
 * Update schedules CheckInstantiateEnemy through Invoke, and that call sets the flag that turns on
 * spawning.
 */
using UnityEngine;

public class EnemyInstantiate : MonoBehaviour
{
    public GameObject enemy1, enemy2, enemy3, enemy4, enemy5;
	Vector3 position1 = new Vector3(0.05422841f, 1.028054f, -0.20699f), position2 = new Vector3(0.0679744f, 1.047947f, -0.1808968f), position3 = new Vector3(0.05422841f, 1.028054f, -0.20699f), position4 = new Vector3(0.05040468f, 1.025586f, -0.2015723f), position5 = new Vector3(0.05331565f, 1.026737f, -0.2241029f);
    GameObject enemyIns1, enemyIns2, enemyIns3, enemyIns4, enemyIns5;
    bool spawnScheduled, enemyinstantiate = false;
     public virtual void Update()
    {
        // Runs once: spawnScheduled stops later frames from queuing more 16-second Invoke calls.
        if (enemyinstantiate == false && spawnScheduled==false)
        {
            Invoke("CheckInstantiateEnemy", 16);
            spawnScheduled = true;
        }
        // Nothing clears this flag, so from then on a destroyed enemy is replaced on the next
        // frame.
        if (enemyinstantiate == true)
        {
            if (enemyIns1 == null)
                 enemyIns1 = (GameObject)Instantiate(enemy1, position1, Quaternion.identity);

            if (enemyIns2 == null)
                enemyIns2 = (GameObject)Instantiate(enemy2, position2, Quaternion.identity);
            
            if (enemyIns3 == null)
                enemyIns3 =(GameObject) Instantiate(enemy3, position3, Quaternion.identity);
            if (enemyIns4 == null)
                enemyIns4 =(GameObject) Instantiate(enemy4, position4, Quaternion.identity);
            if (enemyIns5 == null)
                enemyIns5 = (GameObject)Instantiate(enemy5, position5, Quaternion.identity);
        }
    }

     /// <summary>
     /// Invoke finds this method by its string name, so renaming it without changing the string in
     /// Update stops spawning from ever starting.
     /// </summary>
     public virtual void CheckInstantiateEnemy()
    {
        enemyinstantiate = true;
    }
}
