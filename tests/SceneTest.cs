using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time, each on a cleared scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        ExcavatorControllsDigging.HasHandPickedUp = false;
        ExcavatorControllsDigging.HasHandDropedDown = false;
        ExitPointCollsion.isDirtThrownProperly = false;
    }

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame(seconds);
    }
}
