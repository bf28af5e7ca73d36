// Scene 2, the fighting content: weapon prefabs, enemies' weapons and physics, allies, checkpoints, supplies.
using UnityEngine;

namespace Play
{
    public static partial class GameplayScene
    {
        static void BuildCombat()
        {
        }
    }
}
