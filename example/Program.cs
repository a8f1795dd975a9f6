// Stands in for the loader: creates the plug-in and calls its Awake, then fires one burst.
// Arguments: currentNumberOfProjectiles, then each projectile's numberOfSpawns.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using ProjectilesToSpawnNumberOfSpawnsPatch;

typeof(Patch).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Patch(), null);

Gun gun = new Gun
{
    projectiles = args.Skip(1).Select(a => new ProjectilesToSpawn { numberOfSpawns = int.Parse(a) }).ToArray()
};
IEnumerator burst = gun.FireBurst(int.Parse(args[0]));
while (burst.MoveNext()) { }
Console.WriteLine(gun.spawned);
