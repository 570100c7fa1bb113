/*
 * Drives the player's look, walking, grabbing, crosshair and chest-key components with scripted
 * input and fixed frame steps, then checks transforms, velocities, callbacks and draw calls. Each
 * test builds objects with the SceneTest helpers, sets private fields through Host.SetField, sets
 * axes or presses mouse buttons, and advances time with Step, so the order of input changes and
 * steps decides what each assertion sees.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    /// <summary>
    /// World up, used to check that the walked model's own up axis stays vertical.
    /// </summary>
    static readonly Vector3 Up = new Vector3(0, 1, 0);

    /// <summary>
    /// Counts pickup and drop notifications so a test can see which objects the grabber told about
    /// a grab or a release.
    /// </summary>
    class Pickup : MonoBehaviour, IPickupable
    {
        public int pickups, drops;
        public void OnPickup() => pickups++;
        public void OnDropped() => drops++;
    }

    [Fact]
    public void TheMouseTurnsTheViewEasedAndSmoothlyPast180()
    {
        CameraMovement look = Add<CameraMovement>("Head");
        Camera cam = Add<Camera>("Camera");
        cam.transform.SetParent(look.transform);
        Host.SetField(look, "_cam", cam);
        Host.SetField(look, "_dampTime", 0.1f);
        Input.SetAxis("Mouse X", 3);
        Step();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // One frame at Mouse X 3 must turn the head somewhat but less than the full 3 degrees, so
        // the turn is damped rather than applied at once.
        Assert.InRange(look.transform.localRotation.eulerAngles.y, 0.01f, 2.9f);
        Step(9);
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", 1);
        Step(10);
        Input.SetAxis("Mouse Y", 0);
        Step(128);
        Vector3 angles = look.transform.localRotation.eulerAngles;
        // Ten frames at Mouse X 3 give 30 degrees of yaw, and ten frames at Mouse Y 1 give 10
        // degrees of upward pitch, which reads back as 350; the 128 idle frames let the damping
        // settle first.
        Assert.Equal(350f, angles.x, 1);
        Assert.Equal(30f, angles.y, 1);
        // Looking up and to the right gives the camera's forward a positive y and a positive x.
        Assert.True(cam.transform.forward.y > 0 && cam.transform.forward.x > 0);

        double Yaw() => Math.Atan2(cam.transform.forward.x, cam.transform.forward.z) * 180 / Math.PI;
        Input.SetAxis("Mouse X", 10);
        for (int i = 0; i < 40; i++)
        {
            double before = Yaw();
            Step();
            // Adding 540, taking the result mod 360 and subtracting 180 wraps each frame's yaw
            // change into -180 to 180, so passing 180 is not seen as a jump: from 175 to -175 the
            // change is -350, then 190, then 190, then 10. Each frame must turn right by more than
            // 0.01 and at most 12 degrees.
            Assert.InRange((Yaw() - before + 540) % 360 - 180, 0.01, 12);
        }
    }

    [Fact]
    public void AxesWalkThePlayerAlongItsOwnForwardAtOneSpeed()
    {
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0, 2, 0);
        // Turned 90 degrees about y, the player faces +x, so forward input should move it along x.
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        Transform model = Add<CapsuleCollider>("Model").transform;
        model.rotation = Quaternion.Euler(30, 45, 10);
        Movement movement = player.AddComponent<Movement>();
        Host.SetField(movement, "_playerModel", model);
        Host.SetField(movement, "_movementSpeed", 2f);

        Input.SetAxis("Vertical", 0.19f);
        Step(8);
        // At Vertical 0.19 nothing moves over eight frames, so small axis values are ignored.
        Assert.Equal(new Vector3(0, 2, 0), player.transform.position);
        Assert.Equal(Vector3.zero, Movement.CurrentVelocity);

        Input.SetAxis("Vertical", 0.5f);
        Step(64);
        // Half input still covers 2 units in 64 frames, which is one second at speed 2, so speed
        // does not scale with how far the axis is pushed.
        Assert.Equal(new Vector3(2, 2, 0), player.transform.position);
        // CurrentVelocity is the distance moved in one frame: 2 units over 64 frames.
        Assert.Equal(2f / 64, Movement.CurrentVelocity.magnitude, 4);
        // The model follows the player one unit lower, its 30 and 10 degree tilts are gone, and it
        // faces halfway between +x and +z.
        Assert.Equal(new Vector3(2, 1, 0), model.position);
        Assert.Equal(Up, model.rotation * Up);
        Assert.Equal(new Vector3(1, 0, 1).normalized, model.forward);

        Input.SetAxis("Horizontal", -1);
        Step(64);
        // Forward and sideways input together still move 2 units in a second, so diagonal movement
        // is no faster.
        Assert.Equal(2f, (player.transform.position - new Vector3(2, 2, 0)).magnitude, 4);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 0);
        Step();
        Assert.Equal(Vector3.zero, Movement.CurrentVelocity);
    }

    [Fact]
    public void ClicksGrabCarryDropAndThrow()
    {
        Camera view = View();
        view.GetComponent<GrabAndDrop>()._mask = 1 << 9;
        GameObject wall = Box("Wall", new Vector3(0, 0, 3));
        Pickup wallPickup = wall.AddComponent<Pickup>();
        GameObject crate = Box("Crate", new Vector3(0, 0, 4));
        crate.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        Rigidbody body = crate.AddComponent<Rigidbody>();
        Pickup pickup = crate.AddComponent<Pickup>();
        Box("Shelf", new Vector3(2, 0, 0), 9);

        // Something with no Rigidbody is told of the pickup but not grabbed.
        Click();
        Assert.Equal(1, wallPickup.pickups);
        Assert.Equal(new Vector3(0, 0, 3), wall.transform.position);
        wall.SetActive(false);
        crate.transform.position = new Vector3(0, 0, 5.5f);
        // The crate at 5.5 is not moved by a click while at 4 it is, so the reach lies between
        // those distances.
        Click();
        Assert.Equal(new Vector3(0, 0, 5.5f), crate.transform.position);

        crate.transform.position = new Vector3(0, 0, 4);
        Click();
        Assert.Equal(1, pickup.pickups);
        // A grabbed crate is pulled to 2 units in front of the view.
        Assert.Equal(new Vector3(0, 0, 2), crate.transform.position);
        // Facing the shelf on _mask, 1.5 away, the crate is held its own width in front of it.
        view.transform.rotation = Quaternion.Euler(0, 90, 0);
        Step();
        Assert.Equal(new Vector3(1, 0, 0), crate.transform.position);

        body.velocity = new Vector3(3, 3, 3);
        // A click while carrying drops the crate, counts one drop and clears the velocity it had.
        Click();
        Assert.Equal(1, pickup.drops);
        Assert.Equal(Vector3.zero, body.velocity);
        view.transform.rotation = Quaternion.identity;
        Step();
        // Once the crate is dropped, turning the view back leaves it where it was.
        Assert.Equal(new Vector3(1, 0, 0), crate.transform.position);

        view.transform.rotation = Quaternion.Euler(0, 90, 0);
        Click();
        // The right button throws the carried crate, giving a second drop and a velocity of 20
        // along the view's facing, +x.
        Input.PressMouseButton(1);
        Step();
        Assert.Equal(2, pickup.drops);
        Assert.Equal(new Vector3(20, 0, 0), body.velocity);
    }

    [Fact]
    public void TheCrosshairIsDrawnCentredAtThreeTenthsOfTheWidth()
    {
        Screen.width = 1000;
        Screen.height = 800;
        Add<Crosshair>("Crosshair");
        Step();
        (Rect rect, Texture texture) = Assert.Single(GUI.drawn);
        Assert.Equal("Textures/Crosshair4", texture.name);
        // The 300-pixel square is three tenths of the 1000-pixel width, and centring it on 500 and
        // 400 puts its corner at 350 and 250.
        Assert.Equal((350f, 250f, 300f, 300f), (rect.x, rect.y, rect.width, rect.height));
    }

    [Fact]
    public void TheKeyDroppedOnTheChestUnlocksIt()
    {
        // The view looks along +z at the chest, which is on the key's mask layer; the wall on the
        // same layer lies along +x.
        Camera view = View();
        GameObject chestBody = Box("Chest", new Vector3(0, 0, 6), 10);
        chestBody.tag = "Chest";
        Box("Wall", new Vector3(4, 0, 0), 10);
        Chest chest = chestBody.AddComponent<Chest>();
        chest.anim = chestBody.AddComponent<Animator>();
        chest._source = chestBody.AddComponent<AudioSource>();
        chest._source.clip = AudioClip.Create("unlock", 44100, 1, 44100, false);
        chest.localKey = new GameObject("ChestKey");
        chest.localKey.SetActive(false);
        GameObject keyBody = Box("Key", new Vector3(0, 0, 3));
        keyBody.AddComponent<Rigidbody>();
        Key key = keyBody.AddComponent<Key>();
        key._chest = chest;
        key._mask = 1 << 10;

        Click();
        view.transform.rotation = Quaternion.Euler(0, 90, 0);
        Step();
        // Dropped while facing the wall, the key stays in the world and the chest stays locked.
        Click();
        Assert.True(keyBody.activeSelf);
        Assert.False(chest.localKey.activeSelf);
        Assert.False(chest.anim.GetBool("OpenChest"));

        // This click picks the key up again, and dropping it while facing the chest hides the key,
        // shows the chest's own key, sets OpenChest and plays the unlock sound.
        Click();
        view.transform.rotation = Quaternion.identity;
        Step();
        Click();
        Assert.False(keyBody.activeSelf);
        Assert.True(chest.localKey.activeSelf);
        Assert.True(chest.anim.GetBool("OpenChest"));
        Assert.True(chest._source.isPlaying);
    }
}
