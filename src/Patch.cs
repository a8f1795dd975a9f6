/*
 * Multiplies a projectile count inside the FireBurst iterator of Gun by numberOfSpawns. Awake
 * applies the Harmony patch, and the transpiler rewrites the IL by inserting a multiply after one
 * instruction pattern.
 */
using BepInEx;
using HarmonyLib;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;

namespace ProjectilesToSpawnNumberOfSpawnsPatch
{
    [BepInPlugin(ModId, ModName, Version)]
    [BepInProcess("Rounds.exe")]
    [HarmonyPatch]
    public class Patch : BaseUnityPlugin
    {
        private const string ModId = "root.rounds.projectilestospawn.numberofspawns.patch";
        private const string ModName = "ProjectilesToSpawnNumberOfSpawnsPatch";
        public const string Version = "0.0.0";

        private void Awake()
        {
            // PatchAll applies every HarmonyPatch-attributed class in this assembly, including the
            // transpiler below.
            new Harmony(ModId).PatchAll();
        }

        /// <summary>
        /// MethodType.Enumerator patches the iterator's MoveNext, where the loop body actually
        /// runs, rather than the method that only returns the iterator.
        /// </summary>
        [HarmonyPatch(typeof(Gun), "FireBurst", MethodType.Enumerator)]
        [HarmonyTranspiler]
        static IEnumerable<CodeInstruction> Transpiler(IEnumerable<CodeInstruction> instructions)
        {
            List<CodeInstruction> list = instructions.ToList();

            // These instructions push numberOfSpawns from projectiles[local 2] of the object in
            // local 1. Mul then multiplies it with the value the matched instructions left on the
            // stack.
            List<CodeInstruction> toInsert = new List<CodeInstruction>
            {
                new CodeInstruction(OpCodes.Ldloc_1),
                new CodeInstruction(OpCodes.Ldfld, AccessTools.Field(typeof(Gun), "projectiles")),
                new CodeInstruction(OpCodes.Ldloc_2),
                new CodeInstruction(OpCodes.Ldelem_Ref),
                new CodeInstruction(OpCodes.Ldfld, AccessTools.Field(typeof(ProjectilesToSpawn), "numberOfSpawns")),
                new CodeInstruction(OpCodes.Mul)
            };
            List<CodeInstruction> newList = new List<CodeInstruction>();
            for (int i = 0; i < list.Count(); i++)
            {
                // The match is ldloc.3 whose second following instruction has an operand naming
                // currentNumberOfProjectiles. All three matched instructions are copied unchanged
                // before the insert.
                if (list[i].opcode == OpCodes.Ldloc_3 && list[i + 2].operand != null && list[i + 2].operand.ToString().Contains("currentNumberOfProjectiles"))
                {
                    newList.Add(list[i]);
                    newList.Add(list[++i]);
                    newList.Add(list[++i]);
                    newList.AddRange(toInsert);
                }
                else
                {
                    newList.Add(list[i]);
                }
            }
            // If no instruction matches, the output is the same sequence as the input.
            return newList;
        }
    }
}
