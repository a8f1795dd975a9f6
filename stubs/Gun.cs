// Plain stand-in for the game's Gun and ProjectilesToSpawn: only what the patch reads, built
// optimized so that FireBurst's state machine has the locals of the game's release build.
using System.Collections;

public class ProjectilesToSpawn
{
    public int numberOfSpawns = 1;
}

public class Gun
{
    public ProjectilesToSpawn[] projectiles;
    public int spawned;

    public IEnumerator FireBurst(int currentNumberOfProjectiles)
    {
        for (int i = 0; i < projectiles.Length; i++)
        {
            for (int j = 0; j < currentNumberOfProjectiles; j++)
            {
                spawned++;
            }
        }
        yield return null;
    }
}
