/*
 * Checks that once Patch's non-public Awake has run, a burst spawns each projectile
 * currentNumberOfProjectiles times its numberOfSpawns.
 */
using System.Collections;
using System.Reflection;
using ProjectilesToSpawnNumberOfSpawnsPatch;
using Xunit;

public class PatchTest
{
    [Fact]
    public void AwakeMakesEachBurstSpawnEveryProjectileNumberOfSpawnsTimes()
    {
        typeof(Patch).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Patch(), null);
        Gun gun = new Gun { projectiles = new[] { new ProjectilesToSpawn { numberOfSpawns = 3 }, new ProjectilesToSpawn() } };

        IEnumerator burst = gun.FireBurst(2);
        while (burst.MoveNext()) { }

        // The unpatched stub would count 2 * 2 = 4; the second projectile keeps the default
        // numberOfSpawns of 1.
        Assert.Equal(2 * (3 + 1), gun.spawned);
    }
}
