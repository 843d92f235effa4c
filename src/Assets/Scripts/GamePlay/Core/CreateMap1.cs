/*
 * Spawns enemies on a timer once createEnemyInMap is called. Each tick takes the next enemy prefab
 * in a fixed cycle of nine, places it under the shared gameplay parent near the right edge of the
 * camera, and gives it the player as its target. The shared counter countEnemy drives both which
 * prefab comes next and when spawning stops.
 */
using UnityEngine;

public class CreateMap1 : MonoBehaviour
{
    int countEnemy;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void createEnemyInMap()
    {
        // The first spawn comes after 2 s, then one every 1.5 s. Each call adds another repeating
        // schedule, and the CancelInvoke in createEnemy stops all of them.
        InvokeRepeating("createEnemy", 2, 1.5f);
    }

    void createEnemy()
    {
        GameObject enemy = null;
        float offsetX = 0f;
        // countEnemy only grows from 0, so this picks E1..E9 in turn. For example, countEnemy 17
        // gives 17 % 9 = 8, which is E9.
        switch (countEnemy % 9)
        {
            case 0:
                enemy = Instantiate(Resources.Load("Enemy/E1")) as GameObject;
                break;
            case 1:
                enemy = Instantiate(Resources.Load("Enemy/E2")) as GameObject;
                break;
            case 2:
                enemy = Instantiate(Resources.Load("Enemy/E3")) as GameObject;
                break;
            case 3:
                enemy = Instantiate(Resources.Load("Enemy/E4")) as GameObject;
                break;
            case 4:
                enemy = Instantiate(Resources.Load("Enemy/E5")) as GameObject;
                break;
            case 5:
                enemy = Instantiate(Resources.Load("Enemy/E6")) as GameObject;
                break;
            case 6:
                enemy = Instantiate(Resources.Load("Enemy/E7")) as GameObject;
                break;
            case 7:
                enemy = Instantiate(Resources.Load("Enemy/E8")) as GameObject;
                break;
            case 8:
                enemy = Instantiate(Resources.Load("Enemy/E9")) as GameObject;
                // E9 appears 100 units further left than the other enemies.
                offsetX = 100f;
                break;
            default:
                enemy = Instantiate(Resources.Load("Enemy/E4")) as GameObject;
                break;
        }
        AbstractEnemy enemyAbstract = enemy.GetComponent<AbstractEnemy>();
        enemy.transform.parent = MainGamePlay.Instance.parentGamePlay;
        // x is the camera's x plus wCamera, less offsetX. y is a random whole number from
        // endMoveBot up to, but not including, yMaxCamera, because the int overload of
        // Random.Range excludes the max.
        enemyAbstract.startCreateEnemy(MainGamePlay.Instance.controlPlayer.transform, CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera - offsetX, Random.Range((int)ConfigGameplayer.endMoveBot, (int)ConfigGameplayer.yMaxCamera));
        enemyAbstract.targetFollow = MainGamePlay.Instance.controlPlayer.transform;
        countEnemy++;
        // Spawning stops once the 501st enemy has been created.
        if (countEnemy > 500)
        {
            CancelInvoke("createEnemy");
        }
    }

}
