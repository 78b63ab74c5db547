// The components used across the scenes (jobs 21-26), each in a small scene joined as a level joins
// it. Prefabs wait on an inactive shelf, outside the scene like assets; their clones come out active.
using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class ComponentTests
{
    /// <summary>
    /// Registers the build action as the scene named "Components" and then starts that scene, so
    /// each test gets a fresh scene built by its own setup.
    /// </summary>
    static void Play(Action build)
    {
        Host.Scene("Components", build);
        Game.Start("Components");
    }

    static Transform T(string name) => GameObject.Find(name).transform;
    /// <summary>
    /// Fails when the two points are 0.01 units or more apart, and names both vectors in the
    /// message.
    /// </summary>
    static void Near(Vector3 want, Vector3 got) => Assert.True((want - got).magnitude < 0.01f, "want " + want + " got " + got);

    /// <summary>
    /// Holds both axes for the given seconds and then sets them back to zero, so later steps of a
    /// test see no leftover input.
    /// </summary>
    static void Axes(float h, float v, float seconds)
    {
        Host.Axis("Horizontal", h); Host.Axis("Vertical", v);
        Host.Run(seconds);
        Host.Axis("Horizontal", 0); Host.Axis("Vertical", 0);
    }

    /// <summary>
    /// Sends one touch phase and steps a single frame, so each phase is seen in its own frame; dx
    /// and dy are the touch's delta.
    /// </summary>
    static void Touch(float x, float y, TouchPhase phase, int finger = 0, float dx = 0, float dy = 0)
    {
        Host.Touch(new Vector2(x, y), phase, finger, new Vector2(dx, dy));
        Host.Step(User.Frame);
    }

    // ---- 21. player controllers ----
    static void Controllers()
    {
        Scenes.Camera();
        var cam = GameObject.Find("Main Camera").transform;
        cam.rotation = Quaternion.Euler(0, 90, 0);
        Scenes.Make<FPSWalker>("walker", typeof(CharacterController)).cam = cam;
        Scenes.Make<Rotation>("turner");
        var t = Scenes.Make<TouchFirstPerson>("touch", typeof(CharacterController));
        (t.cameraPivot, t.movePad, t.moveOutline, t.jumpButton) = (Scenes.Make("pivot").transform, Scenes.Button("pad", 0, 0), Scenes.Button("outline", 0, 0), Scenes.Button("jump", 0.9f, 0.1f));
        var f = Scenes.Make<TouchFPS>("touchFPS", typeof(CharacterController));
        (f.cameraPivot, f.movePad, f.moveOutline, f.jumpButton) = (Scenes.Make("fpsPivot").transform, Scenes.Button("fpsPad", 0, 0), Scenes.Button("fpsOutline", 0, 0), t.jumpButton);
    }

    [Fact]
    public void ControllersMoveAndTurnFromTheAxesAndFromTouches()
    {
        Play(Controllers);
        // One second of full right input with the camera facing +x takes the walker from the
        // origin to z = -6, that is 6 units along the camera's right, while the turner swings to
        // 345, a turn of 15 degrees the other way.
        Axes(1, 0, 1);
        Near(new Vector3(0, 0, -6), T("walker").position);
        Assert.Equal(345, T("turner").eulerAngles.y, 1);

        var t = T("touch");
        // A first finger dragged 100 pixels right and held for a second moves the touch controller
        // along x.
        Touch(200, 240, TouchPhase.Began);
        Touch(300, 240, TouchPhase.Moved);
        Host.Run(1);
        Touch(300, 240, TouchPhase.Ended);
        Assert.Equal(4.08f, t.position.x, 1);
        // A second finger dragged 40 pixels turns the controller to 20 degrees of yaw.
        Touch(600, 240, TouchPhase.Began, 1);
        Touch(600, 240, TouchPhase.Moved, 1, dx: 40);
        Touch(640, 240, TouchPhase.Ended, 1);
        Host.Run(2);
        Assert.Equal(20, t.eulerAngles.y, 1);
        float y = t.position.y;
        // A press on the jump button lifts the controller within 0.2 seconds.
        Host.Touch(Host.Center(t.GetComponent<TouchFirstPerson>().jumpButton), TouchPhase.Began);
        Host.Run(0.2f);
        Assert.True(t.position.y > y);

        var fps = GameObject.Find("touchFPS").GetComponent<TouchFPS>();
        // The other touch controller got none of these touches: it stays at the origin, its pad
        // sits off screen at x = -1, its pivot is unturned, and only gravity has built up in its
        // move direction.
        Near(Vector3.zero, fps.transform.position);
        Assert.Equal(-1, fps.movePad.transform.position.x);
        Assert.True(fps.cameraPivot.localRotation == Quaternion.identity);
        Assert.True(fps.moveDirection.y < 0);
    }

    [Fact]
    public void TouchStickIsCappedAtItsRadiusAndLetGoWithItsFinger()
    {
        Play(Controllers);
        var t = GameObject.Find("touch").GetComponent<TouchFirstPerson>();
        Touch(200, 240, TouchPhase.Began);
        // The outline is placed where the finger lands, in viewport units: 200 / 800 = 0.25 and
        // 240 / 480 = 0.5, which shows an 800 by 480 screen.
        Near(new Vector3(0.25f, 0.5f, 0), t.moveOutline.transform.position);
        // The finger is dragged 200 pixels down, but the pad stops 100 pixels below the start, at
        // 140 / 480, and the input is clamped to -1.
        Touch(200, 40, TouchPhase.Moved);
        Assert.Equal(-1, t.leftFingerInput.y, 3);
        Assert.Equal(140 / 480f, t.movePad.transform.position.y, 3);
        // Lifting that finger clears the input and sends the pad back off screen to (-1, -1).
        Touch(200, 40, TouchPhase.Ended);
        Assert.True(t.leftFingerInput == new Vector2(0, 0));
        Near(new Vector3(-1, -1, 0), t.movePad.transform.position);
    }

    [Fact]
    public void TouchJumpsOnceMoreInTheAirButNotTwice()
    {
        Play(Controllers);
        var t = GameObject.Find("touch").GetComponent<TouchFirstPerson>();
        var jump = Host.Center(t.jumpButton);
        // The first press sets the jump velocity to 25.
        Touch(jump.x, jump.y, TouchPhase.Began);
        Assert.Equal(25, t.velocityJ.y, 3);
        Host.Run(0.1f);
        // A press in the air sets the double-jump flag and does not restore the velocity: it stays
        // 25 less one frame of gravity.
        Touch(jump.x, jump.y, TouchPhase.Began);
        Assert.True(t.doubleJump);
        Assert.Equal(25 + Physics.gravity.y * User.Frame, t.velocityJ.y, 3);
        Host.Run(0.1f);
        // A third press gives no new lift, so after a further 0.1 seconds of gravity the velocity
        // is below 24.
        Touch(jump.x, jump.y, TouchPhase.Began);
        Assert.True(t.velocityJ.y < 24);
    }

    [Fact]
    public void RotationHoldsStillOnTheSideItsCollisionBlocks()
    {
        Play(Controllers);
        var r = GameObject.Find("turner").GetComponent<Rotation>();
        // The blocking side comes from the tag of the object the turner collides with.
        r.collissionWith = Scenes.Make("wall");
        r.collissionWith.tag = "left";
        // With "left" tagged, a positive horizontal input leaves the yaw at 0, while a negative
        // one turns it to 15 in a second.
        Axes(1, 0, 1);
        Assert.Equal(0, r.transform.eulerAngles.y, 1);
        Axes(-1, 0, 1);
        Assert.Equal(15, r.transform.eulerAngles.y, 1);
        r.collissionWith.tag = "up";
        // With "up" tagged, a negative vertical input leaves the pitch at 0 and logs a line that
        // names the wall, while a positive one pitches to 15.
        Axes(0, -1, 1);
        Assert.Equal(0, r.transform.eulerAngles.x, 1);
        Assert.Contains("wall", Host.Log.Last());
        Axes(0, 1, 1);
        Assert.Equal(15, r.transform.eulerAngles.x, 1);
    }

    // ---- 22. rigidbody pushers ----
    static readonly Type[] Pushers =
    {
        typeof(CappedSpeedMover), typeof(CappedSpeedMoverAlt), typeof(CappedSpeedMoverCopy), typeof(RigidbodyStrafeMover),
        typeof(RigidbodyStrafeMover2), typeof(RigidbodyThruster), typeof(RigidbodyThrusterAlt), typeof(RigidbodyThrusterSecond),
        typeof(SpeedCappedDriver), typeof(SpeedCappedPusher), typeof(SpeedCappedPusher2), typeof(SpeedCappedThruster),
        typeof(SpeedCappedThruster2), typeof(SpeedCappedThrusterTwo), typeof(SpeedLimitedPusher),
    };

    [Fact]
    public void PushersDriveTheirBodyForwardAndRightUpToMaxSpeed()
    {
        Play(() =>
        {
            // Each pusher gets its own body, named after its type and yawed 90 degrees, with
            // gravity off so only the pusher's force moves it.
            foreach (var p in Pushers)
            {
                var body = Scenes.Make<Rigidbody>(p.Name, p);
                (body.useGravity, body.transform.rotation) = (false, Quaternion.Euler(0, 90, 0));
            }
        });
        Host.Run(2);
        foreach (var p in Pushers)
        {
            var body = GameObject.Find(p.Name).rigidbody;
            // After 2 seconds each body has rotation frozen and moves along (1, 0, -1), which is
            // its forward (+x) plus its right (-z), at a speed between 1 and 1.23.
            Assert.True(body.freezeRotation, p.Name);
            Near(new Vector3(1, 0, -1).normalized, body.velocity.normalized);
            Assert.InRange(body.velocity.magnitude, 1, 1.23f);
        }
    }

    // ---- 23. followers ----
    [Fact]
    public void FollowersKeepToTheirTarget()
    {
        Play(() =>
        {
            Scenes.Camera();
            var target = Scenes.Make("target").transform;
            (target.position, target.rotation) = (new Vector3(2, 1, 10), Quaternion.Euler(0, 90, 0));
            // With faceForward the follower takes on the target's facing as well as its position.
            var f = Scenes.Make<FollowTransform>("follower");
            (f.targetTransform, f.faceForward) = (target, true);
            var s = Scenes.Make<SmoothFollow2D>("smooth");
            (s.target, s.transform.position) = (target, new Vector3(0, 0, 5));
            Scenes.Make<Tracking>("label", typeof(GUIText)).target = target;
        });
        // The follower sits on the target and faces +x from the first frame, while the smooth
        // follower has covered only part of its way on x.
        Near(new Vector3(2, 1, 10), T("follower").position);
        Near(Vector3.right, T("follower").forward);
        Assert.InRange(T("smooth").position.x, 0.001f, 1);
        Host.Run(3);
        // After 3 seconds the smooth follower matches the target's x and y but keeps its own z of
        // 5.
        Near(new Vector3(2, 1, 5), T("smooth").position);
        var seen = Camera.main.WorldToViewportPoint(T("target").position);
        // The label sits 0.045 above the target's viewport point; at a field of view of 20 the gap
        // grows to 0.14.
        Near(seen + new Vector3(0, 0.045f, 0), T("label").position);
        Camera.main.fieldOfView = 20;
        Host.Step(User.Frame);
        Near(Camera.main.WorldToViewportPoint(T("target").position) + new Vector3(0, 0.14f, 0), T("label").position);
    }

    // ---- 24. timed and clean-up helpers ----
    [Fact]
    public void HelpersActOnTimeAndTheWallTakesTheBulletsThatHitIt()
    {
        Play(() =>
        {
            var d = Scenes.Make<TimedObjectDestructor>("debris");
            // With detachChildren set, the shard must outlive its parent and be left with no
            // parent.
            d.detachChildren = true;
            Scenes.Make("shard").transform.parent = d.transform;
            Scenes.Make("zombie", typeof(RemoveDeadZombie));
            Scenes.Make("ruin", typeof(Destruction));
            Scenes.Make("wall", typeof(BoxCollider), typeof(CollisionWall));
            // One sphere is made for each tag, and the object's name is the tag, so the asserts
            // below can find each one by its tag.
            foreach (var tag in new[] { "Bullet", "EnemyBullet", "Untagged" }) Scenes.Make(tag, typeof(SphereCollider), typeof(Rigidbody)).tag = tag;
            Scenes.Make("wave", typeof(GUIText), typeof(WaveText));
            Scenes.Make("fader", typeof(GUIText), typeof(TextFader));
            Scenes.Make("pic", typeof(Animation), typeof(AnimationHandler)).animation.Add("pic");
            Scenes.Make("text", typeof(Animation), typeof(AnimationHandler1)).animation.Add("Text");
        });
        var (pic, text, fader) = (GameObject.Find("pic").animation, GameObject.Find("text").animation, GameObject.Find("fader").GetComponent<GUIText>());
        // By half a second the wall has removed the objects tagged Bullet and EnemyBullet, while
        // the untagged one stays.
        Host.Run(0.5f);
        Assert.Null(GameObject.Find("Bullet"));
        Assert.Null(GameObject.Find("EnemyBullet"));
        Assert.True(GameObject.Find("Untagged"));
        Assert.InRange(fader.material.color.a, 0.997f, 0.998f);
        // Neither animation has started at half a second.
        Assert.Null(pic.playing ?? text.playing);
        Assert.True(GameObject.Find("ruin") && GameObject.Find("debris"));
        // Setting the static flag removes the ruin in the next frame.
        Destruction.is_killed = true;
        Host.Step(User.Frame);
        Assert.Null(GameObject.Find("ruin"));
        // By about 1.1 seconds the debris is gone, its shard has been detached, and both
        // animations are playing.
        Host.Run(0.6f);
        Assert.Null(GameObject.Find("debris"));
        Assert.Null(T("shard").parent);
        Assert.Equal(("pic", "Text"), (pic.playing, text.playing));
        Assert.True(GameObject.Find("wave"));
        // The wave text is gone by about 2.1 seconds and the zombie by about 3.1 seconds, while
        // the fader's alpha keeps falling.
        Host.Run(1);
        Assert.Null(GameObject.Find("wave"));
        Assert.True(GameObject.Find("zombie"));
        Host.Run(1);
        Assert.Null(GameObject.Find("zombie"));
        Assert.InRange(fader.material.color.a, 0.984f, 0.985f);
    }

    // ---- 25. laser prototype ----
    static readonly Vector3 Eye = new Vector3(147, 362, -436), P1 = new Vector3(146, 357.95f, -430), P2 = new Vector3(143, 357.95f, -430);

    // The player looks down at the ground beside where its enemies come in. With missiles the enemies
    // stand in the scene as enemy1 and enemy2 (the names missile looks for); else they are prefabs.
    static Action Laser(bool missiles) => () =>
    {
        var shelf = Scenes.Make("Prefabs").transform;
        // The shelf is inactive, so the objects parented to it stay out of play until they are
        // cloned.
        shelf.gameObject.active = false;
        // Parents an object to the shelf and returns it, so a prefab can be made and shelved in
        // one expression.
        GameObject Shelve(GameObject g) { g.transform.parent = shelf; return g; }
        Scenes.Camera();
        (Camera.main.transform.position, Camera.main.transform.rotation) = (Eye, Quaternion.LookRotation(new Vector3(147, 357.5f, -430.5f) - Eye));
        var ground = Scenes.Make("Ground", typeof(BoxCollider)).transform;
        (ground.position, ground.localScale) = (new Vector3(146, 357, -430), new Vector3(40, 1, 40));
        var player = Scenes.Make<Player>("Player");
        (player.tag, player.transform.position, player.firePos) = ("Player", Eye, Scenes.Make("firePos"));
        player.firePos.transform.position = Eye + new Vector3(0, -0.5f, 0);
        player.lazer_Pref = Shelve(Scenes.Make("lazer", typeof(SphereCollider), typeof(Rigidbody), missiles ? typeof(missile) : typeof(PlayerBullet)));
        (player.lazer_Pref.tag, player.lazer_Pref.GetComponent<SphereCollider>().radius) = ("lazer", 0.1f);
        // It is dynamic because the missile and PlayerBullet types are different components and
        // both are given the same two fields.
        dynamic shot = player.lazer_Pref.GetComponent(missiles ? typeof(missile) : typeof(PlayerBullet));
        shot.enemy = new GameObject[2];
        shot.explossion = Shelve(Scenes.Make("explosion"));
        var (p1, p2) = (Shelve(Scenes.Make("p1")), Shelve(Scenes.Make("p2")));
        (p1.transform.position, p2.transform.position) = (P1, P2);
        var spots = new[] { new Vector3(144.9756f, 357.9339f, -428.9989f), new Vector3(144.8559f, 357.9707f, -431.9435f) };
        for (int i = 0; i < 2; i++)
        {
            var e = Scenes.Make<EnemyPlay>("enemy" + (i + 1), typeof(Animation), typeof(SphereCollider));
            (e.tag, e.transform.position, e.p1, e.p2) = (e.name, spots[i], p1, p2);
            e.animation.Add("Walk", "Idle", "StandingFire");
            e.healthbar = Scenes.Button(e.name + "Bar", 0.5f, 0.9f);
            e.healthbar.transform.parent = e.transform;
            // Without missiles the enemies are shelved as prefabs; the test below looks for their
            // clones under the name with "(Clone)" added.
            if (!missiles) Shelve(e.gameObject);
            if (i == 0) player.enemy1 = e.gameObject; else player.enemy2 = e.gameObject;
        }
        var turret = Scenes.Make<Enemy>("turret");
        (turret.rotationSpeed, turret.transform.position) = (2, new Vector3(150, 358, -425));
    };

    [Fact]
    public void LaserPlayerSpawnsEnemiesAndItsShotAlertsThoseNearTheImpact()
    {
        Play(Laser(false));
        // Counts the log first, so the check at the end looks only at lines written during this
        // test.
        int logged = Host.Log.Count;
        User.Fire();
        // After 1.1 seconds the player has cloned the enemies in, and the first one is walking.
        Host.Run(1.1f);
        var e = GameObject.Find("enemy1(Clone)").GetComponent<EnemyPlay>();
        Assert.Equal("Walk", e.animation.playing);
        // Holding fire for 0.6 seconds leaves three shots in the scene and one explosion clone.
        Host.Button("Fire", true);
        Host.Run(0.6f);
        Host.Button("Fire", false);
        Assert.Equal(3, Host.Objects.Count(g => g.name == "lazer(Clone)"));
        Assert.True(GameObject.Find("explosion(Clone)"));
        // Three seconds later both enemies have been alerted by the impact and play their firing
        // animation, and the enemy and the turret each face the player's eye.
        Host.Run(3);
        Assert.True(e.die && GameObject.Find("enemy2(Clone)").GetComponent<EnemyPlay>().die);
        Assert.Equal("StandingFire", e.animation.playing);
        foreach (var t in new[] { e.transform, T("turret") }) Assert.True(Vector3.Dot(t.forward, (Eye - t.position).normalized) > 0.9f, t.name);
        Assert.DoesNotContain(Host.Log.Skip(logged), l => l.Contains("Exception"));
    }

    [Fact]
    public void ALaserOnAnEnemyShortensItsBarAndOnlyTheMissileAlertsItsNeighbour()
    {
        foreach (var missiles in new[] { false, true })
        {
            Play(Laser(missiles));
            int logged = Host.Log.Count;
            // Only the prefab variant has to wait for the clones to appear; with missiles the
            // enemies are already in the scene.
            if (!missiles) Host.Run(1.1f);
            string suffix = missiles ? "" : "(Clone)";
            User.Aim("enemy1" + suffix);
            User.Fire();
            Host.Run(0.1f);
            // A shot that hits an enemy is gone within 0.1 seconds and shortens that enemy's bar
            // to 0.08.
            Assert.Null(GameObject.Find("lazer(Clone)"));
            Assert.Equal(0.08f, T("enemy1" + suffix).GetComponent<EnemyPlay>().healthbar.transform.localScale.x, 3);
            // The second enemy is alerted only in the missile variant.
            Assert.Equal(missiles, GameObject.Find("enemy2" + suffix).GetComponent<EnemyPlay>().die);
            // A shot into the sky flies out to its range; neither it nor one into the ground throws.
            foreach (var aim in new[] { Vector3.up, new Vector3(0, -1, 1) })
            {
                Host.Run(0.5f);
                Camera.main.transform.forward = aim;
                User.Fire();
                Host.Run(0.1f);
                // The shot fired straight up ends up 1000 units above the eye.
                if (aim == Vector3.up) Near(Eye + 1000 * aim, T("lazer(Clone)").position);
            }
            Assert.DoesNotContain(Host.Log.Skip(logged), l => l.Contains("Exception"));
        }
    }

    [Fact]
    public void EnemyPlayWaitsAtEachPointBeforeWalkingToTheOther()
    {
        Play(Laser(false));
        // Waits for the clone to appear and then follows its patrol.
        Host.Run(1.1f);
        var e = T("enemy1(Clone)");
        // By 2.6 seconds the clone stands idle at P1, and it is still there at 5.1 seconds.
        Host.Run(1.5f);
        Near(P1, e.position);
        Assert.Equal("Idle", e.animation.playing);
        Host.Run(2.5f);
        Near(P1, e.position);
        // By 6.1 seconds it has set off toward P2, whose x is 3 lower, and it reaches P2 by 9.1
        // seconds.
        Host.Run(1);
        Assert.InRange(e.position.x, P1.x - 1, P1.x - 0.1f);
        Host.Run(3);
        Near(P2, e.position);
        // By 13.1 seconds it has started back toward P1.
        Host.Run(4);
        Assert.True(e.position.x > P2.x + 0.1f);
    }

    [Fact]
    public void HeadHealthBarShortensPerHitAndFallsAtZero()
    {
        Play(() =>
        {
            var h = Scenes.Make<HeadHealth>("Enemy1", typeof(Animation));
            h.healthbar = Scenes.Button("bar", 0.5f, 0.9f);
            h.animation.Add("Take 001");
        });
        var head = GameObject.Find("Enemy1");
        // One hit takes the bar's x scale to 0.092.
        head.SendMessage("hitCount");
        Assert.Equal(0.092f, T("bar").localScale.x, 4);
        // Twelve hits in all still do not start the fall animation; the thirteenth takes the bar
        // to zero and plays it.
        for (int i = 0; i < 11; i++) head.SendMessage("hitCount");
        Host.Step(User.Frame);
        Assert.Null(head.animation.playing);
        head.SendMessage("hitCount");
        Host.Step(User.Frame);
        Assert.Equal(0, T("bar").localScale.x);
        Assert.Equal("Take 001", head.animation.playing);
    }

    // ---- 26. save helper ----
    [Fact]
    public void SaveManagerWritesTheBulletsUsedAndTheKitsLeft()
    {
        Play(() => { });
        // Defaults of -1 make sure that CreateData really wrote the two zeros, rather than the
        // keys being missing.
        SaveManagerJS.CreateData();
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("bulletUsed", -1), PlayerPrefs.GetInt("kitUsed", -1)));
        // LoadData copies the gun's static bulletUsed count into the prefs.
        Sniper.bulletUsed = 7;
        SaveManagerJS.LoadData();
        Assert.Equal(7, PlayerPrefs.GetInt("bulletUsed"));
        SaveManagerJS.medic_kit = 2;
        // Taking one kit from two leaves one, and the prefs file, whose path Game.Start keeps in
        // an environment variable, holds the kitUsed line with the count that is left.
        SaveManagerJS.Modify_Medic_kit_By(-1);
        Assert.Equal(1, SaveManagerJS.GetMedic_kit());
        Assert.Contains("kitUsed\t1", File.ReadAllLines(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")));
    }
}
