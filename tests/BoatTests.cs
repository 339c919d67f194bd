/*
 * Drives the boat's trigger, steering and skip button on a fresh island scene. Each test sends
 * trigger messages through the base class helpers, sets the cross-platform axes and advances the
 * engine with Island.Run.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class BoatTests : IslandTest
{
    [Fact]
    public void OnlyThePlayerBoardsAndTakesTheBoatsYaw()
    {
        s.player.transform.rotation = Quaternion.Euler(5, 200, 0);
        Enter(s.boat, s.rock);
        Assert.False(s.boat.inBoat);

        Enter(s.boat, s.playerCol);
        Assert.True(s.boat.inBoat);
        Assert.False(s.player.GetComponent<Rigidbody>().useGravity);
        Assert.False(s.player.GetComponent<FirstPersonController>().m_UseHeadBob);
        Assert.Equal(0, s.player.GetComponent<AudioSource>().volume);
        Assert.Equal(new Vector3(1, 1, 1), s.boatBtn.transform.localScale);
        Assert.Same(s.boat.gameObject, s.boatBtn.boat);
        // The player keeps its own pitch of 5 but swaps the yaw of 200 for the boat's 60.
        Assert.Equal(new Vector3(5, 60, 0), s.player.transform.rotation.eulerAngles);
    }

    [Fact]
    public void SteeringPushesOnlyPastTheDeadZoneAndCarriesThePlayer()
    {
        Enter(s.boat, s.playerCol);
        var body = s.boat.GetComponent<Rigidbody>();
        CrossPlatformInputManager.SetAxis("Vertical", 0.3f);
        CrossPlatformInputManager.SetAxis("Horizontal", -0.5f);
        Island.Run(0.1f);
        // A vertical 0.3 lies inside the dead zone and adds no force, yet the horizontal -0.5
        // still turns the boat, since -0.5 times five gives -2.5.
        Assert.Equal(new Vector3(), body.addedForce);
        Near(new Vector3(0, -2.5f, 0), body.addedTorque);

        CrossPlatformInputManager.SetAxis("Vertical", 0.5f);
        Island.Run(0.1f);
        // At 0.5 the push has length 10 along a yaw of 60 degrees: x = 10·sin 60 ≈ 8.660 and z =
        // 10·cos 60 = 5.
        Near(new Vector3(8.660f, 0, 5), body.addedForce);
        Near(new Vector3(10, 0.3f, 5), s.player.transform.position);
    }

    [Fact]
    public void SkipButtonLeavesAndTheCooldownEndsAtExactlyZero()
    {
        Assert.Equal(new Vector3(), s.boatBtn.transform.localScale);
        s.boatBtn.SkipBoat();
        Assert.Equal(0, s.boat.timer);

        Enter(s.boat, s.playerCol);
        s.boatBtn.SkipBoat();
        Assert.False(s.boat.inBoat);
        Assert.Equal(5, s.boat.timer);
        Assert.True(s.player.GetComponent<Rigidbody>().useGravity);
        Assert.True(s.player.GetComponent<FirstPersonController>().m_UseHeadBob);
        Assert.Equal(1, s.player.GetComponent<AudioSource>().volume);
        Assert.Equal(new Vector3(), s.boatBtn.transform.localScale);

        Enter(s.boat, s.playerCol);
        Assert.False(s.boat.inBoat);
        Island.Run(5.2f);
        // After 5.2 seconds the timer has to be exactly zero rather than below it, so the next
        // entry boards.
        Assert.Equal(0f, s.boat.timer);
        Enter(s.boat, s.playerCol);
        Assert.True(s.boat.inBoat);
    }
}
