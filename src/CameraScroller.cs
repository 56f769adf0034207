/*
 * Moves the camera horizontally along a path graph in response to touch, mouse and minimap input,
 * or flies it toward a followed monster or transform. Each frame ManualUpdate measures elapsed
 * time and passes touches to the two-finger, single-touch and minimap handlers. It then picks
 * follow flight (UpdateTargetedCamera), inertial coasting (UpdateInertialCamera) or a plain drag,
 * and SetCameraPosition maps the resulting `current` point onto the graph. The handlers share
 * `target`, `current`, `velocity` and `cameraKind`, and scrolling or minimap input cancels
 * following. RebuildGraph has to run after the level graph changes so the graph and the limits
 * match it, and shakes add a separate offset on top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CameraScroller : Script
{
    /// <summary>
    /// Free applies no follow motion, MoveToTarget flies toward the target with a power-curve
    /// speed, and OnTarget pins `current` to the target every frame.
    /// </summary>
    internal enum CameraKind
    {
        Free,
        MoveToTarget,
        OnTarget,
    }

    /// <summary>
    /// Predicate type used by AllTouchesSuits to test each touch.
    /// </summary>
    public delegate bool ProcessBookDelegate(InputManager.Touch touch);

    /// <summary>
    /// Above this horizontal speed, inertia uses the small friction so fast flings coast far; at or
    /// below it, the big friction brings the camera to rest quickly.
    /// </summary>
    private const float CameraFrictionLimit = 15f;
    private const float CameraFrictionSmall = 0.1f;
    private const float CameraFrictionBig = 1.5f;
    /// <summary>
    /// Seconds a followed monster must face away from its default target before the camera switches
    /// to the back offset.
    /// </summary>
    private const float BackOffsetTime = 0.75f;
    /// <summary>
    /// Offsets are fractions of orthographicSize * aspect, which is half the view width in world
    /// units. Each Velocity/Power pair is copied into FlyVelocity and VelocityPower when its
    /// situation begins.
    /// </summary>
    private const float BackOffset = 0.20f;
    private const float BackOffsetVelocity = 0.05f;
    private const float BackOffsetVelocityPower = 2;
    private const float ForwardOffset = 0.50f;
    private const float ForwardOffsetVelocity = 0.1f;
    private const float ForwardOffsetVelocityPower = 2;
    private const float DetachedVelocity = 0.05f;
    private const float DetachedVelocityPower = 2;
    private const float FlyVelocityAttachTo = 1f;
    private const float FlyVelocityPower = 2f;
    /// <summary>
    /// Captured by BeginScroll so that each drag frame is measured from where the gesture started,
    /// not from the previous frame.
    /// </summary>
    private Vector3 cameraOrigin;
    private Vector3 screenOrigin;
    private float scale;
    /// <summary>
    /// Finger that owns single-touch scrolling, or null when no finger holds it.
    /// </summary>
    private int? usedFingerId = null;
    private float friction;

    private PlayerGraph graph;
    private Vector2 current;
    private Vector2 target;

    /// <summary>
    /// Speed factor and exponent used by the MoveToTarget flight formula; they are overwritten
    /// whenever a new follow situation starts.
    /// </summary>
    private float FlyVelocity = 1f;
    private float VelocityPower = 2f;
    /// <summary>
    /// Seconds since the previous ManualUpdate; velocity integration and SetTarget smoothing both
    /// use it.
    /// </summary>
    private float deltaTime;
    private float lastTime;

    internal CameraKind cameraKind;
    internal Monster FollowMonster;
    internal Transform FollowTransform;
    private Vector2 velocity;
    private GraphDirection MonsterDirection;
    private Vector3 monsterOffset;
    private int MonsterDirectionSign;
    private float startGoBack;
    private float MonsterSpeed;
    /// <summary>
    /// cameraOffset is the phone-dependent base offset from ResetOffset; cameraOffsetAdditional is
    /// the shake displacement added on top.
    /// </summary>
    public Vector2 cameraOffset;
    public Vector2 cameraOffsetAdditional;
    /// <summary>
    /// MinimapInput is true only in a frame where the minimap handled a touch. MinimapScroll stays
    /// true until the next drag, so together they detect the frame after the minimap finger lifts.
    /// </summary>
    private bool MinimapInput;
    private bool MinimapScroll;

    public float LeftLimit;
    public float RightLimit;
    public float SceneWidth;

    /// <summary>
    /// Builds the camera graph, then starts at rest at the graph's left end in Free mode.
    /// </summary>
    private void Awake()
    {
        graph = new PlayerGraph(NodeKind.Camera);

        this.RebuildGraph();

        current = new Vector2(graph.Left.position.x, 0);
        target = current;
        velocity = Vector2.zero;
        cameraKind = CameraKind.Free;
    }

    /// <summary>
    /// Limits come from the graph endpoints, so they must be recomputed whenever the graph is
    /// rebuilt.
    /// </summary>
    private void UpdateLimits()
    {
        ResetOffset();
        LeftLimit = graph.Left.position.x;
        RightLimit = graph.Right.position.x;
        SceneWidth = RightLimit - LeftLimit;
        GameUIPanel.ResizeScreen();
    }

    private void ResetOffset()
    {
        // Mathf.Lerp clamps PhoneK to 0..1, so the vertical offset ranges from 0 up to the full
        // phone offset.
        cameraOffset = new Vector2(0, Mathf.Lerp(0, GlobalSetup.CameraOffsetForPhones, UI.PhoneK));
    }

    public void RebuildGraph()
    {
        graph.BuildAllGraph(The.Graph);
        UpdateLimits();
    }

    /// <summary>
    /// Returns the world point under a screen position: the first physics hit along the camera ray,
    /// or else the ray's crossing with a plane through the origin with the given normal.
    /// </summary>
    private Vector3 GetRaycastHit(Vector2 screenPosition, Camera cam, Vector3 planeNormal)
    {
        Ray camRay = cam.ScreenPointToRay(screenPosition);
        float d;

        RaycastHit hit;
        if (Physics.Raycast(camRay, out hit))
        {
            d = hit.distance;
        }
        else
        {
            new Plane(planeNormal, 0).Raycast(camRay, out d); // in case no level
        }

        return camRay.GetPoint(d);
    }

    /// <summary>
    /// World x distance covered by one screen pixel at that point. For example, hits at x=10.00 and
    /// x=10.02 give 0.02 units per pixel.
    /// </summary>
    private float GetScreenWorldScale(Vector2 screenPosition, Camera cam, Vector3 planeNormal)
    {
        float p0X = GetRaycastHit(screenPosition, cam, planeNormal).x;
        float p1X = GetRaycastHit(screenPosition + Vector2.right, cam, planeNormal).x;
        return p1X - p0X;
    }

    /// <summary>
    /// Claims a right-mouse press in the hero-move area, or any touch already tagged Scroll. The
    /// first such finger owns scrolling until it ends, and touches from other fingers return false.
    /// Returns true only when the owning finger was processed.
    /// </summary>
    private bool UpdateScroll(InputManager.Touch touch, ref bool wasInputEvent)
    {
        if ((touch.type == TouchType.MouseRight && touch.usage == TouchUsage.Free && UI.IsHeroMoveArea(touch.position)) || touch.usage == TouchUsage.Scroll)
        {
            InputManager.SetTouchUsage(touch, TouchUsage.Scroll);
            if (!usedFingerId.HasValue)
            {
                usedFingerId = touch.fingerId;
            }

            if (usedFingerId.Value == touch.fingerId)
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        BeginScroll(touch.position);
                        break;
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        UpdateScroll(touch.position);
                        // Only moved or stationary phases mark the frame as scrolled, which
                        // cancels following and skips inertia for that frame.
                        wasInputEvent = true;
                        break;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        // Releasing ownership lets the next qualifying finger take over scrolling.
                        usedFingerId = null;
                        break;
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Snapshots the touch and camera positions plus the pixel-to-world scale, and stops all
    /// motion. Because the touch delta is zero here, target.x becomes the camera's current x.
    /// </summary>
    private void BeginScroll(Vector3 touchPosition)
    {
        screenOrigin = touchPosition;
        cameraOrigin = The.camera.transform.position;
        scale = GetScreenWorldScale(screenOrigin, The.camera, Vector3.up) / The.ui.CameraScale;
        friction = CameraFrictionBig;
        cameraKind = CameraKind.Free;
        velocity = Vector3.zero;
        target = GetTargetFromTouch(touchPosition);
        MinimapScroll = false;
    }

    private void UpdateScroll(Vector3 touchPosition)
    {
        SetTarget(GetTargetFromTouch(touchPosition));
        MinimapScroll = false;
    }

    /// <summary>
    /// Dragging right moves the camera left. For example, origin x 20, scale 0.02 and a finger
    /// moved +100 px give 20 - 2 = 18. The y component is kept from the existing target.
    /// </summary>
    private Vector2 GetTargetFromTouch(Vector3 touchPosition)
    {
        return new Vector2(cameraOrigin.x - (touchPosition.x - screenOrigin.x) * scale, target.y);
    }

    /// <summary>
    /// Blends velocity toward the instantaneous rate (pos - target) / deltaTime and moves current
    /// toward the new target by a = deltaTime * 10. At 0.016 s, a = 0.16, so current closes 16% of
    /// the gap; from 0.1 s up, Lerp clamps and the move is complete. Very small deltaTime zeroes
    /// velocity to avoid dividing by near zero.
    /// </summary>
    public void SetTarget(Vector2 pos)
    {
        float a = deltaTime * 10;
        if (deltaTime > 0.0001f)
        {
            velocity = Vector2.Lerp(velocity, (pos - target) / deltaTime, a);
        }
        else
        {
            velocity = Vector2.zero;
        }

        target = pos;
        current = Vector2.Lerp(current, target, a);
    }

    /// <summary>
    /// Handles a touch that starts in the minimap area on no GUI element and is still unclaimed, or
    /// one already tagged MinimapScroll. Velocity is zeroed after SetTarget so the camera does not
    /// coast, and any follow target is dropped.
    /// </summary>
    private bool UpdateMinimap(InputManager.Touch touch)
    {
        if (Minimap.IsMinimapArea(touch.position) && touch.usage == TouchUsage.Free && !The.ui.IsOnGuiElement(touch.position) || touch.usage == TouchUsage.MinimapScroll)
        {
            InputManager.SetTouchUsage(touch, TouchUsage.MinimapScroll);
            // The touch x is measured from the screen centre (Screen.width / 2 is integer
            // division) before the minimap converts it to world x.
            float xTarget = GameUIPanel.MinimapCameraScreenPointToWorld(touch.position.x - Screen.width / 2);
            SetTarget(new Vector2(xTarget, 0));
            velocity = Vector3.zero;
            cameraKind = CameraKind.Free;
            CancelFollowTarget();
            MinimapInput = true;
            MinimapScroll = true;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Taking the larger of scaled frame time and real elapsed time keeps deltaTime advancing even
    /// when Time.timeScale is zero.
    /// </summary>
    public void ManualUpdate()
    {
        deltaTime = Mathf.Max(Time.deltaTime, Time.realtimeSinceStartup - lastTime);
        lastTime = Time.realtimeSinceStartup;
        var scrolled = false;
        MinimapInput = false;

        if (!The.ui.IsCameraLocked)
        {
            UpdateTwoFingersScroll(ref scrolled);

            // The loop stops at the first touch that scroll handling claims, or at the first that
            // the minimap does not claim.
            foreach (var touch in The.gameLogic.inputManager.Touches)
            {
                if (UpdateScroll(touch, ref scrolled)) break;
                if (!UpdateMinimap(touch)) break;
            }
            
            if (scrolled)
            {
                CancelFollowTarget();
            }
        }

        // Once the minimap finger lifts, leftover velocity is cleared so the camera does not
        // drift.
        if (!MinimapInput && MinimapScroll)
        {
            velocity = Vector2.zero;
        }

        if (HasFollowTarget())
        {
            UpdateTargetedCamera();
        }
        else if (!scrolled)
        {
            UpdateInertialCamera();
        }
        else
        {
            // While the user drags, the selected building is cleared and the camera follows the
            // drag without inertia.
            The.ui.CurrentSelectedBuilding = null;
        }

        SetCameraPosition(current);
    }

    /// <summary>
    /// The first frame after following starts from Free switches to MoveToTarget with the attach
    /// speeds. Speed is sign * max(0.1, (diff + 2)^power) * FlyVelocity plus the monster's own
    /// speed. For example, diff 3, power 2 and FlyVelocity 1 give 25 units/s. Vertical velocity
    /// equals the remaining y gap.
    /// </summary>
    private void UpdateTargetedCamera()
    {
        target = GetWantTarget();

        if (cameraKind == CameraKind.Free)
        {
            velocity = Vector2.zero;
            cameraKind = CameraKind.MoveToTarget;
            FlyVelocity = FlyVelocityAttachTo;
            VelocityPower = FlyVelocityPower;
        }

        if (cameraKind == CameraKind.MoveToTarget)
        {
            float diff = Mathf.Abs(target.x - current.x);
            velocity.x = Mathf.Sign(target.x - current.x)
                            * Mathf.Max(0.1f, Mathf.Pow(diff + 2f, VelocityPower))
                            * FlyVelocity;
            velocity.x += MonsterSpeed;
            velocity.y = target.y - current.y;

            float prevX = current.x;
            current += velocity * deltaTime;

            // If current crosses the target's x this step, the move has overshot, so it snaps onto
            // the target and switches to OnTarget.
            if (Mathf.Sign(prevX - target.x) != Mathf.Sign(current.x - target.x))
            {
                cameraKind = CameraKind.OnTarget;
                velocity = Vector2.zero;
                current = target;
            }
        }

        // Within 0.03 units, the camera counts as arrived; GetWantTarget can later switch it back
        // to MoveToTarget.
        if (Mathf.Abs(current.x - target.x) < 0.03f)
        {
            cameraKind = CameraKind.OnTarget;
        }

        if (cameraKind == CameraKind.OnTarget)
        {
            current = target;
        }
    }

    /// <summary>
    /// Each frame removes friction * deltaTime of the velocity. For example, friction 1.5 and
    /// deltaTime 0.02 cut speed by 3% per frame.
    /// </summary>
    private void UpdateInertialCamera()
    {
        current += velocity * deltaTime;

        if (Mathf.Abs(velocity.x) > CameraFrictionLimit)
        {
            friction = CameraFrictionSmall;
        }
        else
        {
            friction = CameraFrictionBig;
        }

        velocity -= velocity * friction * deltaTime;
    }

    /// <summary>
    /// Places the view ahead of the followed monster by a fraction of the half screen width
    /// (orthographicSize * aspect). MonsterDirectionSign stays 0 until a direction change is seen,
    /// so the first offset is zero.
    /// </summary>
    private Vector2 GetWantTarget()
    {
        if (FollowMonster != null)
        {
            // Direction is checked each frame, and only a change triggers the logic below.
            var newDirection = FollowMonster.graphTraveler.graphPosition.GetDirection();
            if (newDirection != MonsterDirection)
            {
                MonsterDirection = newDirection;
                // A monster facing away from its default target starts the back timer instead of
                // moving the camera at once. Facing toward it sets the offset side and the slower
                // forward flight at once.
                if (!FollowMonster.IsLookingToDefaultTarget())
                {
                    startGoBack = Time.time;
                }
                else
                {
                    MonsterDirectionSign = MonsterDirection == GraphDirection.Left ? -1 : 1;
                    cameraKind = CameraKind.MoveToTarget;
                    FlyVelocity = ForwardOffsetVelocity;
                    VelocityPower = ForwardOffsetVelocityPower;
                }
            }

            // After more than BackOffsetTime facing away, the offset shrinks to BackOffset on the
            // travel side. It is reapplied every frame while this holds, which keeps the mode at
            // MoveToTarget.
            if (!FollowMonster.IsLookingToDefaultTarget() && (Time.time - startGoBack) > BackOffsetTime)
            {
                MonsterDirectionSign = MonsterDirection == GraphDirection.Left ? -1 : 1;
                monsterOffset = new Vector3(BackOffset * The.camera.orthographicSize * The.camera.aspect * MonsterDirectionSign, 0, 0);
                cameraKind = CameraKind.MoveToTarget;
                FlyVelocity = BackOffsetVelocity;
                VelocityPower = BackOffsetVelocityPower;
            }
            else
            {
                monsterOffset = new Vector3(ForwardOffset * The.camera.orthographicSize * The.camera.aspect * MonsterDirectionSign, 0, 0);
            }

            Vector3 monsterPosition;

            // A disabled traveler means the monster is off the graph, so the camera uses its
            // transform, adds no speed compensation and flies slowly.
            if (FollowMonster.graphTraveler.enabled)
            {
                monsterPosition = FollowMonster.graphTraveler.WorldPosition;
                MonsterSpeed = FollowMonster.graphTraveler.GetVelocityX();
            }
            else
            {
                MonsterSpeed = 0;
                cameraKind = CameraKind.MoveToTarget;
                monsterPosition = FollowMonster.transform.position;
                FlyVelocity = DetachedVelocity;
                VelocityPower = DetachedVelocityPower;
            }

            return monsterPosition + monsterOffset;
        }
        
        // Callers reach this only with a follow target set; a plain transform gets no offset or
        // speed compensation.
        MonsterSpeed = 0;
        return FollowTransform.transform.position;
    }

    private bool HasFollowTarget()
    {
        return FollowMonster != null || FollowTransform != null;
    }

    private void CancelFollowTarget()
    {
        FollowMonster = null;
        FollowTransform = null;
    }

    /// <summary>
    /// Finds the nearest graph point to the requested x and interpolates each node's camera
    /// settings by travel between nodes a and b. x comes from the graph point, clamped so the view
    /// stays inside the limits. y blends from the graph height (followK 0) to the requested y
    /// (followK 1).
    /// </summary>
    private void SetCameraPosition(Vector2 newPosition)
    {
        float monsterOffsetY = 0;

        GraphPosition pos = graph.GetNearestPositionByX(newPosition.x);
        float followK = Mathf.Lerp(pos.a.CameraFollowK, pos.b.CameraFollowK, pos.travel);
        Vector3 bias = Vector3.Lerp(pos.a.CameraFollowBias, pos.b.CameraFollowBias, pos.travel);
        float cameraSize = Mathf.Lerp(pos.a.CameraSize, pos.b.CameraSize, pos.travel);
        Vector3 cameraAngle = Vector3.Lerp(pos.a.CameraAngle, pos.b.CameraAngle, pos.travel);
        Vector3 realPosition = pos.GetRealPosition();
        Vector3 newerPosition = realPosition;

        newerPosition.y = Mathf.Lerp(realPosition.y, newPosition.y, followK) - monsterOffsetY;

        newerPosition.x = Mathf.Clamp(newerPosition.x, GetLeftLimit(cameraSize), GetRightLimit(cameraSize));
        
        The.camera.transform.position = newerPosition
            + new Vector3(this.cameraOffset.x + cameraOffsetAdditional.x, this.cameraOffset.y + cameraOffsetAdditional.y)
            + bias;

        float cameraOrthoSize = cameraSize * Mathf.Lerp(1f, GlobalSetup.CameraScaleForPhones, UI.PhoneK);
        // The size and GUI are updated only on a real change, so GuiBase.ResizeScreen is not
        // called every frame.
        if (Math.Abs(The.camera.orthographicSize - cameraOrthoSize) > 0.0001f)
        {
            The.camera.orthographicSize = cameraOrthoSize;
            GuiBase.ResizeScreen();
        }

        The.camera.transform.rotation = Quaternion.Euler(cameraAngle);
    }

    /// <summary>
    /// The limits are pulled inward by cameraSize * aspect, the half view width. For example,
    /// LeftLimit 0, size 5 and aspect 1.6 give a left limit of 8.
    /// </summary>
    private float GetRightLimit(float cameraSize)
    {
        return RightLimit - cameraSize * The.camera.aspect;
    }

    private float GetLeftLimit(float cameraSize)
    {
        return LeftLimit + cameraSize * The.camera.aspect;
    }

    /// <summary>
    /// Restarts the flight unless the camera is already sitting on this same monster. It clears
    /// FollowTransform so only one follow target is active.
    /// </summary>
    internal void FollowHero(Monster newTarget, float FlySpeed = FlyVelocityAttachTo, float velocityPower = FlyVelocityPower)
    {
        The.ui.CurrentSelectedBuilding = null;
        if (FollowMonster != newTarget || cameraKind != CameraKind.OnTarget)
        {
            cameraKind = CameraKind.MoveToTarget;
            FlyVelocity = FlySpeed;
            VelocityPower = velocityPower;
        }

        FollowMonster = newTarget;
        FollowTransform = null;
    }

    /// <summary>
    /// Same as FollowHero but for a transform, and it clears FollowMonster.
    /// </summary>
    internal void Follow(Transform newTarget, float scrollSpeed, float power)
    {
        The.ui.CurrentSelectedBuilding = null;
        if (FollowTransform != newTarget || cameraKind != CameraKind.OnTarget)
        {
            cameraKind = CameraKind.MoveToTarget;
            FlyVelocity = scrollSpeed;
            VelocityPower = power;
        }
        FollowTransform = newTarget;
        FollowMonster = null;
    }

    /// <summary>
    /// True when the second touch began this frame while the first began, stayed or moved.
    /// </summary>
    private static bool IsTwoFingerScrollBegun(InputManager.Touch touch1, InputManager.Touch touch2)
    {
        return ((touch1.phase == TouchPhase.Began && touch2.phase == TouchPhase.Began)
            || (touch1.phase == TouchPhase.Stationary && touch2.phase == TouchPhase.Began)
            || (touch1.phase == TouchPhase.Moved && touch2.phase == TouchPhase.Began));
    }

    private Vector2 GetTwoFingerScrollMidpoint(InputManager.Touch touch1, InputManager.Touch touch2)
    {
        return Vector2.Lerp(touch1.position, touch2.position, 0.5f);
    }

    /// <summary>
    /// Enumerable.All returns true for an empty list.
    /// </summary>
    private bool AllTouchesSuits(List<InputManager.Touch> touches, ProcessBookDelegate action)
    {
        return touches.All(x => action.Invoke(x));
    }

    /// <summary>
    /// With exactly two touches that are free, two-finger or hero-move, the frame counts as input,
    /// and their midpoint scrolls only if they started within 0.05 s of each other. The method
    /// returns either way, so the single-touch branch is skipped. A lone Free or Scroll touch is
    /// claimed and dragged directly.
    /// </summary>
    private void UpdateTwoFingersScroll(ref bool wasInputEvent)
    {
        var touches = The.gameLogic.inputManager.Touches;
        if (touches.Count == 2)
        {
            if (AllTouchesSuits(touches, x => x.usage == TouchUsage.Free || x.usage == TouchUsage.TwoFingerScroll || x.usage == TouchUsage.HeroMove))
            {
                wasInputEvent = true;
                var touch1 = touches[0];
                var touch2 = touches[1];
                if (Mathf.Abs(touch1.started - touch2.started) < 0.05f)
                {
                    InputManager.SetTouchUsage(touch1, TouchUsage.TwoFingerScroll);
                    InputManager.SetTouchUsage(touch2, TouchUsage.TwoFingerScroll);
                    Vector2 midPoint = GetTwoFingerScrollMidpoint(touch1, touch2);
                    if (IsTwoFingerScrollBegun(touch1, touch2))
                    {
                        BeginScroll(midPoint);
                    }
                    else
                    {
                        UpdateScroll(midPoint);
                    }
                }
                return;
            }
        }

        if (touches.Count == 1)
        {
            if (touches[0].usage == TouchUsage.Scroll || touches[0].usage == TouchUsage.Free)
            {
                InputManager.SetTouchUsage(touches[0], TouchUsage.Scroll);
                if (touches[0].phase == TouchPhase.Began)
                {
                    BeginScroll(touches[0].position);
                }
                else
                {
                    UpdateScroll(touches[0].position);
                }
            }
        }
    }

    /// <summary>
    /// Shakes locally and, in network games, asks the other peers to run the same shake.
    /// </summary>
    public void Shake(float duration, float power)
    {
        StartCoroutine(ShakeCoroutine(duration, power));

        if (NetworkLogic.IsNetworkGame())
        {
            GetComponent<NetworkView>().RPC("ShakeRPC", RPCMode.Others, new object[]{ duration, power });
        }
    }

    [RPC]
    public void ShakeRPC(float duration, float power)
    {
        StartCoroutine(ShakeCoroutine(duration, power));
    }

    /// <summary>
    /// Sends the offset in a random direction at 10 * power; past 0.4 * power the velocity reverses
    /// and the step is reapplied, so the offset bounces along one line until the timer ends.
    /// Concurrent shakes share cameraOffsetAdditional, and the first to finish resets it to zero.
    /// </summary>
    private IEnumerator ShakeCoroutine(float duration, float power)
    {
        var t = new Timer(duration);
        Vector2 shakeVelocity = UnityEngine.Random.insideUnitCircle * 10 * power;
        while (!t.IsEnded())
        {
            cameraOffsetAdditional += shakeVelocity * Time.deltaTime;
            if (cameraOffsetAdditional.magnitude > 0.4f * power)
            {
                shakeVelocity = -shakeVelocity;
                cameraOffsetAdditional += shakeVelocity * Time.deltaTime;
            }

            yield return null;
        }

        cameraOffsetAdditional = Vector2.zero;
    }
}
