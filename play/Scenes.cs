// The build settings: scene 1 the main menu, 2 the gameplay scene, 3 the tutorial gameplay scene.
using UnityEngine;

namespace Play
{
    public static class Scenes
    {
        public static void Register(Host host)
        {
            EngineHost.RegisterScene(1, "MainMenu", host.OldMenu ? () => OldMenuScene.Build(host) : () => MenuScene.Build(host));
            EngineHost.RegisterScene(2, "GamePlay", () => GameplayScene.Build(host));
            EngineHost.RegisterScene(3, "GamePlayTutorial", () => TutorialScene.Build(host));
        }
    }
}
