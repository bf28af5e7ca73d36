// Scene 2, path movement: waves, spawners, vehicles and allies on paths, the path demos.
using UnityEngine;

namespace Play
{
    public static partial class GameplayScene
    {
        static void BuildPaths()
        {
        }
    }
}
