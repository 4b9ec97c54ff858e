using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share the static Input and Time, so the tests must not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptsTests
{
    readonly GameObject player = new GameObject();
    readonly Player_Controller controller;

    /// <summary>
    /// Input is not reset here, so every test sets its keys with Keys before its first Update.
    /// </summary>
    public ScriptsTests()
    {
        Time.deltaTime = 0.5f;
        controller = player.AddComponent<Player_Controller>();
        controller.player = player.AddComponent<Rigidbody>();
        controller.anim = player.AddComponent<Animator>();
        controller.speed = 4;
        player.SendMessage("Start");
    }

    /// <summary>
    /// Replaces the held set and empties letGo, so keys from an earlier call or test do not carry
    /// over.
    /// </summary>
    static void Keys(params KeyCode[] held)
    {
        Input.held.Clear();
        Input.held.UnionWith(held);
        Input.letGo.Clear();
    }

    int State(string name) => controller.anim.GetInteger(name);

    [Fact]
    public void CameraClosesAnEighthOfTheGapAndFacesTheTarget()
    {
        GameObject camera = new GameObject();
        Camera_Folllow follow = camera.AddComponent<Camera_Folllow>();
        follow.target = player.transform;
        // Both objects sit at the origin, so the gap is the offset: an eighth of (-24, 0, -32) is
        // (-3, 0, -4). Facing the player from there gives (3, 0, 4) over length 5, which is (0.6,
        // 0, 0.8).
        follow.offset = new Vector3(-24, 0, -32);

        camera.SendMessage("FixedUpdate");

        Assert.Equal(new Vector3(-3, 0, -4), camera.transform.position);
        Assert.Equal(0.6, camera.transform.forward.x, 5);
        Assert.Equal(0.8, camera.transform.forward.z, 5);
    }

    [Fact]
    public void ArrowsRunAndTurnTheModelOnce()
    {
        Keys(KeyCode.RightArrow);
        player.SendMessage("Update");
        // A second frame on the same key leaves velocity at speed 4 and scale.x at 1.
        player.SendMessage("Update");
        Assert.Equal(new Vector3(4, 0, 0), controller.player.velocity);
        Assert.Equal(1, State("RunState"));
        Assert.Equal(1, player.transform.localScale.x);

        Keys(KeyCode.LeftArrow);
        player.SendMessage("Update");
        Assert.Equal(2, controller.player.velocity.x);
        Assert.Equal(-1, player.transform.localScale.x);
        // The flip to -1 happens on the change of direction only; holding LeftArrow keeps it.
        player.SendMessage("Update");
        Assert.Equal(-1, player.transform.localScale.x);

        Keys();
        player.SendMessage("Update");
        Assert.Equal(0, State("RunState"));
        Assert.Equal(1, State("IdleState"));
    }

    [Fact]
    public void SpaceJumpsOnReleaseOnly()
    {
        controller.jumpHeight = 2;
        Keys(KeyCode.Space);
        // Holding Space alone gives no velocity and no JumpState.
        player.SendMessage("Update");
        Assert.Equal(new Vector3(0, 0, 0), controller.player.velocity);
        Assert.Equal(0, State("JumpState"));

        Keys();
        Input.letGo.Add(KeyCode.Space);
        player.SendMessage("Update");
        Assert.Equal(new Vector3(0, 2, 10), controller.player.velocity);
        Assert.Equal(1, State("JumpState"));

        // JumpState falls back to 0 in the next frame without a release.
        Keys();
        player.SendMessage("Update");
        Assert.Equal(0, State("JumpState"));
    }

    [Fact]
    public void OnlyAFloorContactLetsThePlayerRunAndJump()
    {
        // The jump leaves the floor: in the air neither the arrows nor a second jump act.
        Keys();
        Input.letGo.Add(KeyCode.Space);
        player.SendMessage("Update");
        Keys(KeyCode.RightArrow);
        Input.letGo.Add(KeyCode.Space);
        // The tag check is case-sensitive: "floor" does not count, so in the air the held arrow
        // and the second release leave velocity at (0, 1, 10).
        player.SendMessage("OnCollisionStay", new Collision(new GameObject { tag = "floor" }));
        player.SendMessage("Update");
        Assert.Equal(new Vector3(0, 1, 10), controller.player.velocity);
        Assert.Equal(0, State("RunState"));
        Assert.Equal(0, State("JumpState"));

        player.SendMessage("OnCollisionStay", new Collision(new GameObject { tag = "Floor" }));
        // Input still holds RightArrow and the Space release from before, so with "Floor" both
        // take effect.
        player.SendMessage("Update");
        Assert.Equal(new Vector3(2, 2, 20), controller.player.velocity);
        Assert.Equal(1, State("RunState"));
        Assert.Equal(1, State("JumpState"));
    }

    // A label whose interact has another Text assigned, as from the Inspector; Start must take the
    // label's own.
    static Text Label(out GameObject label)
    {
        label = new GameObject();
        Text text = label.AddComponent<Text>();
        // The Text handed to light belongs to another object; the asserts read the label's own
        // Text, so they pass only if Start replaces light.
        label.AddComponent<interact>().light = new GameObject().AddComponent<Text>();
        label.SendMessage("Start");
        return text;
    }

    static void Touch(GameObject label, string tag, params KeyCode[] held)
    {
        Keys(held);
        label.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject { tag = tag }));
    }

    [Fact]
    public void EPicksUpToTwoFiltersAndDropsTheSoleOne()
    {
        Text text = Label(out GameObject label);
        // A contact without E changes nothing, and a Floor tag is ignored even with E.
        Touch(label, "Blue");
        Touch(label, "Floor", KeyCode.E);
        Assert.Equal("", text.text);

        Touch(label, "Blue", KeyCode.E);
        Assert.Equal("Blue &", text.text);
        // Picking the sole filter again drops it; a third filter is refused while two are held.
        Touch(label, "Blue", KeyCode.E);
        Assert.Equal("", text.text);

        Touch(label, "Red", KeyCode.E);
        Touch(label, "Blue", KeyCode.E);
        Assert.Equal("Red & Blue", text.text);
        Touch(label, "Green", KeyCode.E);
        Assert.Equal("Red & Blue", text.text);
    }

    [Fact]
    public void FClearsAllEvenWhatEJustPicked()
    {
        Text text = Label(out GameObject label);
        Touch(label, "Violet", KeyCode.E);
        // With E and F in one contact, the label ends empty.
        Touch(label, "Green", KeyCode.E, KeyCode.F);
        Assert.Equal("", text.text);

        Touch(label, "Green", KeyCode.E);
        Assert.Equal("Green &", text.text);
        Touch(label, "Red", KeyCode.F);
        Assert.Equal("", text.text);
    }
}
