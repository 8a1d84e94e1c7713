/*
 * Exercises scripts held by no game scene, building their objects inside Engine.Build and
 * advancing time with Engine.Run, Engine.Step, the held-key set and the hold and press commands.
 * The tests check movement toward targets, a colour change relayed from manager to listener, and
 * three player movers following the arrow keys.
 */
using UnityEngine;
using Xunit;

/// <summary>The behaviours that no game scene holds, each on the objects it needs.</summary>
public class LooseBehaviourTests : EngineTest {

    [Fact]
    public void CubeReachesTargetThenSphereJumpsAndPlaneTurns() {
        CubeMovement cube = null;
        SphereMovement sphere = null;
        PlaneMovement plane = null;
        Engine.Build(() => {
            cube = new GameObject("Cube").AddComponent<CubeMovement>();
            cube.otherTransform = new GameObject("CubeTarget").transform;
            cube.otherTransform.position = new Vector3(3, 0, 0);
            sphere = new GameObject("Sphere").AddComponent<SphereMovement>();
            sphere.otherTransform = new GameObject("SphereTarget").transform;
            sphere.otherTransform.position = new Vector3(0, 5, 0);
            plane = new GameObject("Plane").AddComponent<PlaneMovement>();
        });

        Engine.Run(1f);
        // Checked to one decimal: about 2 units are covered in the first second, so the cube is
        // expected at x 3 during the next one, while the sphere is still at the origin.
        Assert.Equal(2f, cube.transform.position.x, 1);
        Assert.Equal(Vector3.zero, sphere.transform.position);

        Engine.Run(1f);
        Assert.Equal(new Vector3(3, 0, 0), cube.transform.position);
        Assert.Equal(new Vector3(0, 5, 0), sphere.transform.position);

        // The turn is measured from the current angle, so only the third second counts: 4 degrees
        // in it.
        float turned = plane.transform.rotation.eulerAngles.z;
        Engine.Run(1f);
        Assert.Equal(4f, plane.transform.rotation.eulerAngles.z - turned, 1);
    }

    [Fact]
    public void ColourRaisedThroughColorManagerRecoloursListener() {
        ColorManager manager = null;
        SpriteRenderer renderer = null;
        Engine.Build(() => {
            manager = new GameObject("ColorManager").AddComponent<ColorManager>();
            var listener = new GameObject("Listener");
            renderer = listener.AddComponent<SpriteRenderer>();
            listener.AddComponent<ColorListener>();
        });

        manager.OnChangeColor(new Color(0.2f, 0.4f, 0.6f));

        // Green 0.4 must reach material while sharedMaterial keeps white's 1, so the listener is
        // expected to recolour the renderer's own material.
        Assert.Equal(0.4f, renderer.material.color.g);
        Assert.Equal(Color.white.g, renderer.sharedMaterial.color.g);
    }

    [Fact]
    public void PlayerMovementsFollowTheArrowKeys() {
        Transform[] players = null;
        Engine.Build(() => {
            var play = new GameObject("PlayPlayer");
            for (int i = 0; i < 4; i++) {
                new GameObject("Part" + i).transform.SetParent(play.transform);
            }
            new GameObject("Smoke0").transform.SetParent(play.transform.GetChild(1));
            new GameObject("Smoke1").transform.SetParent(play.transform.GetChild(1));
            play.AddComponent<PlayPlayerMovement>();

            var animed = new GameObject("AnimedPlayer");
            new GameObject("Standing").AddComponent<SpriteRenderer>().transform.SetParent(animed.transform);
            new GameObject("Running").AddComponent<SpriteRenderer>().transform.SetParent(animed.transform);
            animed.AddComponent<PlayerAnimedMovement>();

            var walker = new GameObject("Walker");
            walker.AddComponent<Animator>();
            walker.AddComponent<PlayerMovement>();
            players = new[] { play.transform, animed.transform, walker.transform };
        });
        Engine.Step();

        Engine.KeysDown.Add(KeyCode.RightArrow);
        Engine.Run(0.5f);
        // Moving past x 2 in half a second means more than 4 units per second for each mover.
        Assert.All(players, p => Assert.True(p.position.x > 2f, p.name + " moved right"));
        Assert.True(players[0].GetChild(3).gameObject.activeSelf, "run pose shown while moving");
        Engine.KeysDown.Clear();

        // Getting from beyond x 2 to below x -2 in the one held second again means over 4 units
        // per second.
        Program.Execute("hold LeftArrow 1", System.IO.TextWriter.Null);
        Assert.All(players, p => Assert.True(p.position.x < -2f, p.name + " moved left"));
        Assert.True(players[1].GetChild(0).gameObject.activeSelf, "standing pose shown once released");

        // Facing is the world x of the walker's local right axis: -1 after moving left, 1 after a
        // single RightArrow press.
        float Facing() => (players[2].rotation * new Vector3(1, 0, 0)).x;
        Assert.Equal(-1f, Facing(), 3);
        Program.Execute("press RightArrow", System.IO.TextWriter.Null);
        Assert.Equal(1f, Facing(), 3);
        Program.Execute("hold LeftArrow 0.25", System.IO.TextWriter.Null);
        Assert.Equal(-1f, Facing(), 3);
    }
}
