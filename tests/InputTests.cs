/*
 * Plays mouse input into a fresh match to test the camera scroller and the input manager. Drags
 * glide and clamp to the scroll limits, touches are tagged by what they land on, and a press on
 * the minimap moves the camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InputTests
{
    /// <summary>
    /// Moves the pointer in eleven held steps from start to end, one frame each, then releases it
    /// for one frame, so a drag spans 12 frames.
    /// </summary>
    private static void Drag(Vector3 from, Vector3 to)
    {
        for (int i = 0; i <= 10; i++)
        {
            Input.SetMouse(Vector3.Lerp(from, to, i / 10f), false, true);
            Match.Run(Match.Step);
        }
        Input.SetMouse(to, false, false);
        Match.Run(Match.Step);
    }

    [Fact]
    public void ADraggedCameraGlidesAndStaysWithinTheLimits()
    {
        Match.Start();
        CameraScroller scroller = The.gameLogic.cameraScroller;
        // This is half the view width in world units. The camera centre can come no closer to a
        // limit than this.
        float halfView = The.camera.orthographicSize * The.camera.aspect;

        // A leftward drag moves the camera right. After the release it keeps gliding, so its x
        // grows further.
        Drag(new Vector3(900, 740), new Vector3(300, 740));
        float released = The.camera.transform.position.x;
        Assert.True(released > scroller.LeftLimit + halfView + 10);
        Match.Run(1);
        Assert.True(The.camera.transform.position.x > released);

        // Fifteen full-width drags push past the right limit. Three seconds of glide let the
        // camera settle at the clamp.
        for (int i = 0; i < 15; i++)
        {
            Drag(new Vector3(1000, 740), new Vector3(0, 740));
        }
        Match.Run(3);
        Assert.Equal(scroller.RightLimit - halfView, The.camera.transform.position.x, 3);

        for (int i = 0; i < 15; i++)
        {
            Drag(new Vector3(0, 740), new Vector3(1000, 740));
        }
        Match.Run(3);
        Assert.Equal(scroller.LeftLimit + halfView, The.camera.transform.position.x, 3);
    }

    [Fact]
    public void TouchesAreTaggedByWhatTheyFall()
    {
        Match.Start();
        InputManager input = The.gameLogic.inputManager;
        Monster enemy = Match.Local.Enemy.SpawnMonster(MonsterKind.Scorpion);
        enemy.graphTraveler.Place(Match.Local.MobGraph, 12, 2, GraphDirection.Left);
        Vector3 onEnemy = The.camera.WorldToScreenPoint(enemy.transform.position);

        // A non-zero hot control marks the GUI as owning the pointer, so the touch is tagged GUI.
        // The hot control is cleared and the pointer released before the next case.
        GUIUtility.hotControl = 1;
        Input.SetMouse(new Vector3(900, 100), true, false);
        Match.Run(Match.Step);
        Assert.Equal(TouchUsage.GUI, input.Touches.Single().usage);
        GUIUtility.hotControl = 0;
        Input.SetMouse(new Vector3(900, 100), false, false);
        Match.Run(Match.Step);

        // Holding on the empty field for two frames makes a scroll touch.
        Input.SetMouse(new Vector3(500, 740), false, true);
        Match.Run(2 * Match.Step);
        Assert.Equal(TouchUsage.Scroll, input.Touches.Single().usage);
        Input.SetMouse(new Vector3(500, 740), false, false);
        Match.Run(2 * Match.Step);

        // A press on the enemy's screen point selects the enemy as the hero's manual target.
        Input.SetMouse(onEnemy, true, false);
        Match.Run(Match.Step);
        Assert.Equal(TouchUsage.TargetSelect, input.Touches.Single().usage);
        Assert.Same(enemy.attackable, Match.Local.Hero.ManualTarget);
    }

    [Fact]
    public void APressOnTheMinimapMovesTheCameraToThePlaceItStandsFor()
    {
        Match.Start();
        GameObject mark = GameObject.Find("Switch98");

        // The pointer is placed over the mark before OnPress goes to the object that receives it.
        // The camera then moves so its x matches the 98 in the mark's name, to one decimal place.
        Input.SetMouse(EngineHost.ScreenPoint(mark), true, false);
        Match.Run(Match.Step);
        EngineHost.Receiver(mark, "OnPress").SendMessage("OnPress", true);
        Match.Run(1);

        Assert.Equal(98, The.camera.transform.position.x, 1);
    }
}
