// Scene 2, sounds, camera rigs, aids and effects.
using UnityEngine;

namespace Play
{
    public static partial class GameplayScene
    {
        static void BuildEffects()
        {
        }
    }
}
