using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time, each on a cleared scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected readonly SceneBuilder scene;

    protected SceneTest()
    {
        Engine.Reset();
        ExcavatorControllsDigging.HasHandPickedUp = false;
        ExcavatorControllsDigging.HasHandDropedDown = false;
        ExitPointCollsion.isDirtThrownProperly = false;
        scene = new SceneBuilder();
    }

    // An object with a collider and a tag, to raise triggers and collisions with.
    protected static Collider Tagged(SceneBuilder scene, string tag, GameObject parent = null)
    {
        Collider collider = scene.Add<Collider>(tag, parent);
        collider.tag = tag;
        return collider;
    }

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame(seconds);
    }
}
